/*
 * Abstract AI base that binds a soldier to a target soldier. The constructor stores the target and
 * at once sets the soldier's purpose position to the target's current position. Later calls to
 * StrongAction refresh that position. Subclasses supply OnTargetLost, and GetPopNum returns the
 * soldier's battle radius.
 */
using System;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Bullet;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map;

namespace Callabex.Game.Soldier.AI.Base
{
    public abstract class AIStrongBase : AIBase
    {
        /// <summary>
        /// One-second value copied into m_ThisTime at construction.
        /// </summary>
        private readonly TimeSpan MAX_ENEMY_UPDATE = new TimeSpan(0, 0, 0, 1);
        private TimeSpan m_ThisTime;
        private SoldierObject m_Target;
        protected abstract void OnTargetLost(SoldierObject inSoldier, GroundHitter inHitter);
        public AIStrongBase(SoldierObject inArmy, SoldierObject inTarget)
        {
            // m_Target must be set before StrongAction, which reads the target's position.
            m_Target = inTarget;
            StrongAction(inArmy);
            m_ThisTime  = MAX_ENEMY_UPDATE;
        }
        public void StrongAction(SoldierObject inSoldier)
        {
            inSoldier.SetPurposeTrans(m_Target.GetTrans());
        }
        /// <summary>
        /// Returns true when the target lies outside the battle radius, compared in squared form: a
        /// radius of 10 gives 100, and a target 12 away gives 144, so the result is true.
        /// </summary>
        private bool CheckEnemyLemove(SoldierObject inSoldier)
        {

            float disSqlu = Vector3.DistanceSquared(inSoldier.GetTrans(), m_Target.GetTrans());
            float battleSqlu = inSoldier.GetBattleRadius() * inSoldier.GetBattleRadius();
            return (disSqlu > battleSqlu);
        }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime,Callabex.Game.Map.Soldier.AI.AIDevice inDevice)
        {
            base.Action(inSoldier, inGameTime, inDevice);
        }
        public override float GetPopNum(SoldierObject inSoldier)
        {
            return inSoldier.GetBattleRadius();
        }
    }
}
