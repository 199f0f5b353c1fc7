/*
 * Wander state for MARTIAN soldiers. When the walk ends, either with no purpose or after the
 * five-second limit, the soldier is handed to a new AIStrongStop; player proximity is ignored.
 */
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map;
using Ixralin.Game.Army.AI.Base;

namespace Ixralin.Game.Army.AI.Strong
{
    public class AIStrongWalk : AIFreeWalkBase
    {
        public AIStrongWalk(SoldierBase inArmy,GroundHitter inHitter)
            : base(inArmy,inHitter)
        {
        }

        protected override void OnWalkEnd()
        {
            GetSoldierObject().SetAI(new AIStrongStop(GetSoldierObject()));
        }


        public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        public override SoldierCharacter GetCharacter()
        {
            return SoldierCharacter.MARTIAN;
        }
    }
}
