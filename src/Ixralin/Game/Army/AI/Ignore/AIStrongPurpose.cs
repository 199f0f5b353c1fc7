/*
 * Martian AI that heads for its target, ignoring everything else, and on arrival swaps itself for
 * an AIStrongStop on the same soldier.
 */
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Army.AI.Strong;
using Ixralin.Game.Map;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Army.AI.Ignore
{    
    /// <summary>
    /// 無視するタイプのAI
    /// 目的地に向かう
    /// </summary>
    public class AIStrongPurpose: AIPurposeMoveBase
    {
        public AIStrongPurpose(SoldierBase inArmy,
            Vector3 inTarget):base(inArmy, inTarget)
        {
        }

        protected override void OnPurpose()
        {
            // On arrival, the soldier is handed a fresh AIStrongStop built for the same soldier.
            GetSoldierObject().SetAI(new AIStrongStop(GetSoldierObject()));
        }

        public override SoldierCharacter GetCharacter()
        {
            return SoldierCharacter.MARTIAN;
        }

    }
}
