/*
 * Idle state of a soldier's AI that replaces itself with another AI object when an event arrives:
 * a walk when its timer ends, a chase state toward the near soldier, or a purpose state toward the
 * nearest tree when hungry.
 */
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Army.AI.Base;

namespace Ixralin.Game.Army.AI.Strong {
	public class AIStrongStop : AIStopBase {
		/// <summary>
		/// Same soldier given to the base, kept here so OnTimerEnd can call SetAI on it directly.
		/// </summary>
		SoldierBase m_Army;
		public AIStrongStop(SoldierBase inArmy)
			: base(inArmy) {
			m_Army = inArmy;
		}

		protected override void OnTimerEnd(GroundHitter inHitter) {
			m_Army.SetAI(new AIStrongWalk(GetSoldierObject(), inHitter));
		}
		public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager) {
			GetSoldierObject().SetAI(new AIStrongStrong(GetSoldierObject(), inArmy));
		}
		public override SoldierCharacter GetCharacter() {
			return SoldierCharacter.MARTIAN;
		}

		public override void OnHungry(Microsoft.Xna.Framework.Vector3 inNearTree, GroundHitter inHitter, SoldierManager inSoldierManager) {
			GetSoldierObject().SetAI(new Ignore.AIStrongPurpose(GetSoldierObject(), inNearTree));
		}
	}
}
