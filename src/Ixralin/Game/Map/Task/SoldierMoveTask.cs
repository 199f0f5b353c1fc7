/*
 * Moves every soldier that has a target position toward it each frame while keeping the soldier at
 * its current distance from the earth centre. A soldier moves only if it has a target and is
 * either flying or less than 5 from the ground hit below it; the step length is elapsed
 * milliseconds times 0.05. When PurposeMove returns no next point the soldier snaps to the target
 * and the target is cleared; otherwise the next point is dropped onto the ground and lifted back
 * out to the soldier's height. A projected step longer than 10 throws.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.ST;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Map.Task
{
    // 軌道を決めてもらったり、移動してもらったり
    public class SoldierMoveTask : GameTaskObject
    {

        private const float ELASP = 0.5f;
        private const float FRICTION = 0f;

        // 移動、速度定数
        private const float MOVE_SCALE = 0.05f;

        // 地面に接している判定用高さ(浮いた時用の定数）
        private const float ON_GROUND_HEIGHT = 5f;

        private GroundHitter m_Hitter;

        private PurposeMove m_PurposeMove;

        private SoldierManager m_Soldier;

        public SoldierMoveTask(SoldierManager inSoldier, GroundHitter inGameMr)
            : base(inSoldier.Init(), (int)GamePriority.SOLDIER_MOVE)
        {
            m_Hitter = inGameMr;

            m_Soldier = inSoldier;

            m_PurposeMove = new PurposeMove();
        }

        /// <summary>
        /// Keeps the direction from the earth centre to inPurpose but sets the distance to height;
        /// example: centre at the origin, point (0, 20, 0) and height 10 give (0, 10, 0).
        /// </summary>
        private Vector3 NewHeightTrans(Vector3 inPurpose, float height)
        {
            Vector3 n = Vector3.Normalize(inPurpose - m_Hitter.GetEarthCenter());
            return m_Hitter.GetEarthCenter() + (n * height);
        }

        // 地面との誤差が5未満なら接地
        bool IsAction(SoldierBase inSoldier)
        {
            // A null target means the soldier has nowhere to go.
            if (inSoldier.GetPurposeTrans() == null)
            {
                return false;
            }

            if (inSoldier.IsFly() == true)
            {
                // 飛んでいたら移動の対象
                return true;
            }
            MyPickingResult hitObject = m_Hitter.GroundHit(false, true, inSoldier.GetTrans());

            if (hitObject == null)
            {
                return false;
            }
            // Example: a gap of 4.9 counts as grounded and the soldier moves; a gap of 5 or more
            // does not.
            return Vector3.Distance(hitObject.GetHitTrans(), inSoldier.GetTrans()) < ON_GROUND_HEIGHT;
        }

        private void ActionOne(SoldierBase inSoldier, TimeSpan inTime, GameDevice inLap)
        {
            // Example: a 16 ms frame gives a step of 0.8.
            float speed = (float)inTime.TotalMilliseconds * MOVE_SCALE;

            Vector3? purpose = inSoldier.GetPurposeTrans();

            // IsAction returns false when there is no target, so purpose has a value past this
            // check.
            if (IsAction(inSoldier) == false)
            {
                // 地面につかなかったので対象外
                return;
            }

            // The soldier's current distance from the centre becomes the height the target and
            // every step are held at.
            float height = Vector3.Distance(m_Hitter.GetEarthCenter(), inSoldier.GetTrans());
            Vector3 newPurpose = NewHeightTrans(purpose.Value, height);

            Vector3? nextPos = m_PurposeMove.Action(inSoldier.GetTrans(), newPurpose, speed);
            // A null next position is taken as arrival: the soldier is placed on the
            // height-adjusted target and stops.
            if (nextPos.HasValue == false)
            {
                // 移動終了
                inSoldier.SetTrans(newPurpose);
                inSoldier.SetPurposeTrans(null);
            }
            else
            {
                // Ground is searched under the next point using the soldier's own fly flag.
                MyPickingResult nextHit = m_Hitter.GroundHit(inSoldier.IsFly(), true, nextPos.Value);
                // No ground under the next step: the soldier does not take it.
                if (nextHit == null)
                {
                    return;
                }


                // 移動処理したるわ。
                // 移動先を地面に建てる
                Vector3 newNextPos = this.NewHeightTrans(nextHit.GetHitTrans(), height);

                float JUMP_MAGIC_NUMBER = 10;
                // The exception leaves Action's loop, so soldiers after this one are not moved in
                // that frame.
                if (Vector3.Distance(inSoldier.GetTrans(), newNextPos) > JUMP_MAGIC_NUMBER)
                {
                    throw new Exception("ワープしている可能性がありますよ");
                }

                inSoldier.SetTrans(newNextPos);
            }
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Soldiers are handled one at a time in the order Gets() returns, each against the
            // same elapsed time.
            foreach (SoldierBase item in m_Soldier.Gets())
            {
                ActionOne(item, inTime, inLap);
            }
        }
    }
}
