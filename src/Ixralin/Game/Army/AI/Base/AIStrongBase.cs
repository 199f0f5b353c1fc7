/*
 * Base AI for a soldier chasing a target soldier. The constructor sets the soldier's purpose to
 * the target's current position and starts a one-second timer. Each Action checks whether the
 * target is still alive and calls OnTargetLost if it is not, then runs the base Action. GetPopNum
 * reports the battle radius.
 */
using System;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map;

namespace Ixralin.Game.Army.AI.Base
{
    public abstract class AIStrongBase : AIBase
    {
        private TimeSpan m_ThisTime;
        private readonly TimeSpan MAX_ENEMY_UPDATE = new TimeSpan(0, 0, 0, 1);

        private SoldierBase m_Target;
        protected abstract void OnTargetLost(GroundHitter inHitter);

        public AIStrongBase(SoldierBase inArmy, SoldierBase inTarget)
            : base(inArmy)
        {
            m_Target = inTarget;
            StrongAction();
            m_ThisTime = MAX_ENEMY_UPDATE;
        }

        public void StrongAction()
        {
            // Vector3 is a struct, so this stores the target's position at the moment of the call;
            // the purpose does not follow the target unless StrongAction runs again.
            GetSoldierObject().SetPurposeTrans(m_Target.GetTrans());
        }

        private bool CheckEnemyLemove()
        {
            var soldier = GetSoldierObject();
            // Compares squared distances so no square root is needed. For example, a battle radius
            // of 5 gives 25; a distance of 6 gives 36, and 36 > 25 means the target is out of
            // range.
            var dist = Vector3.DistanceSquared(soldier.GetTrans(), m_Target.GetTrans());
            var battle = soldier.GetBattleRadius() * soldier.GetBattleRadius();
            return dist > battle;
        }

        public override void Action(TimeSpan inGameTime, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
            if (!m_Target.IsAlive())
            {
                // base.Action still runs after OnTargetLost, even when the handler has already
                // replaced the soldier's AI.
                OnTargetLost(inHitter);
            }

            base.Action(inGameTime, inHitter, inSoldierManager);
        }

        public override float GetPopNum()
        {
            return GetSoldierObject().GetBattleRadius();
        }
    }
}
