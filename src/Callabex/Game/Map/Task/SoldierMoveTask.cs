/*
 * Walks every soldier one step per frame toward its purpose position while keeping its distance
 * from the earth centre fixed. IsAction filters soldiers: those with no purpose are skipped,
 * flyers always move, and walkers move only when ground lies within 5 units of them. PurposeMove
 * gives the next point. That point is dropped onto the ground and then lifted back to the
 * soldier's current radius. Arrival snaps the soldier to the purpose and clears it.
 */
using Callabex.Game.Map.Soldier;
using Ralbetro.Maths;
using Microsoft.Xna.Framework;
using System;

namespace Callabex.Game.Map.Task
{
    public class SoldierMoveTask : GameTaskObject
    {
        private const float ELASP = 0.5f;
        private const float FRICTION = 0f;

        private const float ON_GROUND_HEIGHT = 5;
        private GroundHitter m_Hitter;

        private PurposeMove m_PurposeMove;
        private SoldierManager m_Soldier;
        public SoldierMoveTask(SoldierManager inSoldier, GroundHitter inGameMr)
            : base(inSoldier.Device(), (int)GamePriority.SOLDIER_MOVE)
        {
            m_Hitter = inGameMr;
            m_Soldier = inSoldier;
            m_PurposeMove = new PurposeMove();
        }


        /// <summary>
        /// Returns the point at distance height from the earth centre in the direction of
        /// inPurpose. For example, with the centre at the origin, a purpose of (0,0,200) and a
        /// height of 100 give (0,0,100).
        /// </summary>
        private Vector3 NewHeightTrans(Vector3 inPurpose, float height)
        {
            Vector3 n = Vector3.Normalize(inPurpose - m_Hitter.GetEarthCenter());
            return m_Hitter.GetEarthCenter() + n * height;
        }

        private bool IsAction(SoldierObject inSoldier)
        {
            if (!inSoldier.GetPurposeTrans().HasValue)
            {
                return false;
            }
            else if (inSoldier.GetIsFly())
            {
                return true;
            }
            else
            {
                // A walking soldier more than ON_GROUND_HEIGHT from the ground under it does not
                // move this frame.
                var hitObject = m_Hitter.GroundHit(false, true, inSoldier.GetTrans());
                if (hitObject == null)
                {
                    return false;
                }
                else
                {
                    return Vector3.Distance(hitObject.GetHitTrans(), inSoldier.GetTrans()) < ON_GROUND_HEIGHT;
                }
            }
        }

        private void ActionOne(SoldierObject inSoldier, TimeSpan inTime, GameDevice inLap)
        {
            float speed = inSoldier.GetMoveScale(inTime);
            // Read before IsAction, but only used after IsAction has confirmed it has a value.
            Vector3? purpose = inSoldier.GetPurposeTrans();

            if (!IsAction(inSoldier))
            {
                return;
            }

            // The current radius from the earth centre. Every position set below is projected back
            // to it, so the soldier neither climbs nor sinks.
            float height = Vector3.Distance(m_Hitter.GetEarthCenter(), inSoldier.GetTrans());
            var newPurpose = NewHeightTrans(purpose.Value, height);
            var nextPos = m_PurposeMove.Action(inSoldier.GetTrans(), newPurpose, speed);

            // A null step means PurposeMove has no further step. The soldier is placed exactly on
            // the projected purpose, and the purpose is cleared so IsAction stops it next frame.
            if (nextPos == null)
            {
                inSoldier.SetTrans(newPurpose);
                inSoldier.SetPurposeTrans(null);
                return;
            }

            var nextHit = m_Hitter.GroundHit(inSoldier.GetIsFly(), true, nextPos.Value);
            // No ground under the next step: the soldier does not take it.
            if (nextHit == null)
            {
                return;
            }

            Vector3 newNextPos = NewHeightTrans(nextHit.GetHitTrans(), height);

            // A single step longer than 10 units throws rather than teleporting the soldier.
            float JUMP_MAGIC_NUMBER = 10;
            if (Vector3.Distance(inSoldier.GetTrans(), newNextPos) > JUMP_MAGIC_NUMBER)
            {
                throw new Exception("ワープしている可能性がありますよ");
            }

            inSoldier.SetTrans(newNextPos);
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            foreach (SoldierObject item in m_Soldier.Gets())
            {
                ActionOne(item, inTime, inLap);
            }
        }
    }
}
