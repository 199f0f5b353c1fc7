/*
 * Chase state for MARTIAN soldiers. When the target dies or OnEnemyLemoveStartNode fires, it
 * replaces the soldier's AI with a new AIStrongWalk built on the given ground hitter, so the
 * soldier goes back to wandering.
 */
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map;
using Ixralin.Game.Army.AI.Base;

namespace Ixralin.Game.Army.AI.Strong
{
    public class AIStrongStrong : AIStrongBase
    {
        public AIStrongStrong(SoldierBase inArmy, SoldierBase inTarget)
            : base(inArmy, inTarget)
        {

        }

        protected override void OnTargetLost(GroundHitter inHitter)
        {
            GetSoldierObject().SetAI(new AIStrongWalk(GetSoldierObject(),inHitter));
        }


        /// <summary>
        /// Player proximity is ignored while chasing.
        /// </summary>
        public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        public override void OnEnemyLemoveStartNode(GroundHitter inHitter, SoldierManager inSoldierManager)
        {
            GetSoldierObject().SetAI(new AIStrongWalk(GetSoldierObject(), inHitter));
        }

        public override SoldierCharacter GetCharacter()
        {
            return SoldierCharacter.MARTIAN;
        }
    }
}
