/*
 * AI behaviour that walks a soldier toward a fixed point and runs a callback on arrival. Each
 * Action step gets the target point from the ground hitter and moves the soldier by its
 * time-scaled step. When PurposeMove reports no further step, it snaps the soldier onto the target
 * and calls the delegate.
 */
using System;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Bullet;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.Maths;
using Callabex.Game.Map;
using Callabex.Game.Map.Soldier.AI;

namespace Callabex.Game.Soldier.AI.Base
{
    public class AIPurpose : AIBase
    {
        /// <summary>
        /// Callback run on arrival; it receives the same soldier, game time and AI device that
        /// Action was given.
        /// </summary>
        public delegate void OnPurposeDel(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice);
        private Vector3 m_Purpose;
        private PurposeMove m_PurposeMove;
        private OnPurposeDel m_PurposeDel;
        private AIType m_Type;
        public AIPurpose(OnPurposeDel inPurposeDel, AIType inType, Vector3 inTree)
        {
            m_Type = inType;
            m_Purpose = inTree;
            m_PurposeMove = new PurposeMove();
            m_PurposeDel = inPurposeDel;
        }
        public override AIType GetAIType() { return m_Type; }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice)
        {
            Vector3 trans = inSoldier.GetTrans();
            // The target is recomputed on every step from the stored point, the value 20 and the
            // soldier's current fly flag.
            Vector3 synchroPurpose = inDevice.Hitter().CalcResetFly(m_Purpose, 20, inSoldier.GetIsFly());
            float scale = inSoldier.GetMoveScale(inGameTime);
            Vector3? result = m_PurposeMove.Action(trans, synchroPurpose, scale);
            // Null means arrival: the soldier is placed exactly on the target before the callback
            // runs.
            if (result == null)
            {
                inSoldier.SetTrans(synchroPurpose);
                m_PurposeDel(inSoldier, inGameTime, inDevice);
            }
            else
            {
                inSoldier.SetTrans(result.Value);
            }
        }

        public override float GetPopNum(SoldierObject inSoldier)
        {
            return inSoldier.GetBattleRadius(); 
        }
    }
}
