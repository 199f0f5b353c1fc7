/*
 * Strong AI state for a soldier engaged with a target. Losing the target, or an
 * OnEnemyLemoveStartNode call, switches the soldier back to a new AIStrongWalk. OnPlayerNear does
 * nothing.
 */
namespace Callabex.Game.Soldier.AI.Strong
{
	using Microsoft.Xna.Framework;
	using Ralbetro;
	using Ralbetro.Xna.Graphics;
	using Ralbetro.Xna.Framework;
	using Callabex.Lib.Asset.Soldier;
	using Callabex.Game.Soldier.AI.Base;
	using Callabex.Game.Map.Soldier;
	using Callabex.Game.Map;
	public class AIStrongStrong : AIStrongBase
	{
		public AIStrongStrong(SoldierObject inArmy, SoldierObject inTarget) : base(inArmy, inTarget)
		{
		}
		public override AIType GetAIType()
		{
			return AIType.StrongStrong;
		}
		protected override void OnTargetLost(SoldierObject inSoldier, GroundHitter inHitter)
		{
			// Replaces the soldier's AI with a walk state built from the same GroundHitter.
			inSoldier.SetAI(new AIStrongWalk(inSoldier, inHitter));
		}
		public override void OnPlayerNear(SoldierObject inSoldier, SoldierObject inArmy, GroundHitter inHitter)
		{
		}
		public override void OnEnemyLemoveStartNode(SoldierObject inSoldier, SoldierObject inEnemy, GroundHitter inHitter)
		{
			inSoldier.SetAI(new AIStrongWalk(inSoldier, inHitter));
		}
	}
}
