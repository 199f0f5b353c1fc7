/*
 * Death behaviour for a soldier: each frame a TornadeAction computes the next position and the
 * soldier is moved there, and once the action yields no position the soldier is disposed.
 */
using System;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Utils;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Lib.Asset.Soldier;
using Microsoft.Xna.Framework;
namespace Callabex.Game.Soldier.AI
{
    public class AIDeath : AIBase
    {
        private TornadeAction m_Tornade;
        private AIType m_AIType;
        public AIDeath(SoldierObject inSoldier)
        {
            // Keeps the AI type the soldier reported when this AI was built, so GetAIType goes on
            // returning it.
            m_AIType = inSoldier.GetAIType();
            m_Tornade = new TornadeAction(inSoldier.GetMatrix());
        }
        public override AIType GetAIType()
        {
            return m_AIType;
        }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice)
        {
            Vector3? trans = m_Tornade.Action(inGameTime, inSoldier.GetTrans());
            if (!trans.HasValue)
            {
                // Returning here skips base.Action for a soldier that has already been disposed.
                inSoldier.Dispose();
                return;
            }
            inSoldier.SetTrans(trans.Value);
            base.Action(inSoldier, inGameTime, inDevice);
        }
        public override float GetPopNum(SoldierObject inSoldier)
        {
            // Uses the battle radius instead of the default of 1 from AIBase.
            return inSoldier.GetBattleRadius();
        }
    }
}
