/*
 * Weak-type AI state that ignores a nearby player. When its walk ends it hands the soldier to
 * AIWeakStop, and when OnEnemyLemoveStartNode fires it starts a fresh AIWeakWalk using the given
 * hitter.
 */
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Army.AI.Weak;

namespace Ixralin.Game.Army.AI.Weak {
	public class AIWeakWeak : AIWeakBase {
		public AIWeakWeak(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
			: base(inArmy, inHitter, inSoldierManager) {
		}
		protected override void OnWalkEnd() {
			GetSoldierObject().SetAI(new AIWeakStop(GetSoldierObject()));
		}
		/// <summary>
		/// Empty body, so a nearby player causes no state change while this state is active.
		/// </summary>
		public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager) {
		}
		public override void OnEnemyLemoveStartNode(GroundHitter inHitter, SoldierManager inSoldierManager) {
			GetSoldierObject().SetAI(new AIWeakWalk(GetSoldierObject(),inHitter));
		}
		public override SoldierCharacter GetCharacter() {
			return SoldierCharacter.ANIMAL;
		}
	}
}
