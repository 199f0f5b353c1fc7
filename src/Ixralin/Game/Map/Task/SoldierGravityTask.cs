/*
 * Per-update physics for every soldier held by the manager. Walkers move by minus the gravity
 * vector times the elapsed milliseconds and are snapped to the ground hit when that step crosses
 * the ground. Fliers move along the normalised gravity direction and are held within MAX_HEIGHT of
 * the ground point below them. A walker whose step hits a planet object is collected during the
 * loop and disposed only after it ends, keeping the enumeration of the manager's soldiers apart
 * from anything Dispose changes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ixralin.Game;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Planet;

namespace Ixralin.Game.Map.Task
{    
    /// <summary>
    /// アーミーの物理を管理するタスク
    /// </summary>
    public class SoldierGravityTask: GameTaskObject
    {
        private const float FLY_SCALE = 1.0f;
        private const float GRAVITY_SCALE = 1.0f;
        /// <summary>
        /// Ceiling for fliers, measured as the straight-line distance from the ground hit below
        /// them.
        /// </summary>
        public const float MAX_HEIGHT = 30f;
        private SoldierManager m_SoldierManager;
        private GroundHitter m_Hitter;
        
        public SoldierGravityTask(SoldierManager inSoldier, GroundHitter inHitter):
            base(inSoldier.Init(), (int)GamePriority.ARMY_GRAVITY)
        {            
            m_SoldierManager = inSoldier;
            m_Hitter = inHitter;
        }

        private Vector3 GravityAction(SoldierBase soldier, TimeSpan inTime)
        {
            // Step length grows with frame time. For example, with a gravity vector of length 0.01
            // and a 16 ms frame, the soldier moves 0.16 units.
            var pos = soldier.GetTrans() - 
                (m_Hitter.GetGravity(soldier.GetTrans()) * (float)inTime.TotalMilliseconds);
            // Tests the segment from the current position to the proposed one; a hit means the
            // step would reach the ground.
            var result = m_Hitter.GroundHit(soldier.IsFly(), true, soldier.GetTrans(), pos);
            if (result == null)
            {
                return pos;
            }
            else
            {
                // Uses the hit point, adjusted by the hitter's epsilon, instead of the
                // overshooting position.
                return m_Hitter.CalcAddEpsilon(result.GetHitTrans());
            }
        }
        
        private Vector3 FlyAction(SoldierBase inSoldier, TimeSpan inTime)
        {
            var gravity = m_Hitter.GetGravity(inSoldier.GetTrans());
            // Normalising makes the step FLY_SCALE units per millisecond, whatever the strength of
            // gravity at that point.
            var pos = inSoldier.GetTrans()  +
                (FLY_SCALE * Vector3.Normalize(gravity) * (float)inTime.TotalMilliseconds);

            // Unlike GravityAction, this call passes only the current position. A missing result
            // is turned into an exception.
            var result = m_Hitter.GroundHit(inSoldier.IsFly(), true, inSoldier.GetTrans());
            if (result == null)
            {
                throw new NullReferenceException();
            }
            var distance = Vector3.Distance(result.GetHitTrans(), pos);
            // For example, a new position 25 units from the ground hit is kept as is, while one 40
            // units away is pulled back to 30.
            if (distance < MAX_HEIGHT)
            {
                return pos;
            }
            else
            {
                // Places the flier exactly MAX_HEIGHT from the hit point, along the line from that
                // point to the flier's current position rather than the proposed one.
                var dir = Vector3.Normalize(inSoldier.GetTrans() - result.GetHitTrans());
                return (dir * MAX_HEIGHT) + result.GetHitTrans();
            }
        }

        /// <summary>
        /// 一人の兵士の重力実行メソッド
        /// </summary>
        /// <param name="inSoldier"></param>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public bool ActionOne(SoldierBase inSoldier, TimeSpan inTime,
            GameDevice inLap)
        {
            if (inSoldier.IsFly())
            {
                var trans = FlyAction(inSoldier, inTime);
                inSoldier.SetTrans(trans);
            }
            else
            {
                var old_trans = inSoldier.GetTrans();
                var trans = GravityAction(inSoldier, inTime);
                // A second ground test over the whole step, from the old position to the gravity
                // result, with the fly flag forced to true; its hit object decides whether the
                // soldier is destroyed.
                MyPickingResult result = m_Hitter.GroundHit(true, true, old_trans, trans);
                if (result == null)
                {
                    // The soldier moves only when this test hits nothing. A hit on something other
                    // than a planet leaves it where it was for this update.
                    inSoldier.SetTrans(trans);
                }
                else
                {
                    if (result.GetObject() is PlanetObjectBase)
                    {
                        // True marks the soldier for disposal in Action.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// タスクの実行メソッド
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            var destroys = new List<SoldierBase>();
            foreach (var soldier in m_SoldierManager.Gets())
            {
                if(ActionOne(soldier, inTime, inLap))
                {
                    destroys.Add(soldier);
                }
            }
            
            foreach(var soldier in destroys)
            {
                soldier.Dispose();
            }
        }
    }    
}
