/*
 * Weak AI state built from a soldier, an enemy and a GroundHitter. When its walk ends, the soldier
 * switches to AIWeakStop. OnEnemyLemoveStartNode switches it to a fresh AIWeakWalk, and
 * OnPlayerNear does nothing.
 */
namespace Callabex.Game.Soldier.AI.Weak
{
	using Microsoft.Xna.Framework;
	using Callabex.Lib.Asset.Soldier;
	using Ralbetro;
	using Callabex.Game.Soldier.AI.Base;
	using Callabex.Game.Map.Soldier;
	using Callabex.Game.Map;
	public class AIWeakWeak : AIWeakBase
	{
		public AIWeakWeak(SoldierObject inArmy, SoldierObject inEnemy, GroundHitter inHitter) : base(inArmy, inEnemy, inHitter)
		{
		}
		public override AIType GetAIType()
		{
			return AIType.WeakWeak;
		}
		protected override void OnWalkEnd(SoldierObject inSoldier)
		{
			inSoldier.SetAI(new AIWeakStop());
		}
		public override void OnPlayerNear(SoldierObject inSoldier, SoldierObject inTarget, GroundHitter inHitter)
		{
		}
		public override void OnEnemyLemoveStartNode(SoldierObject inSoldier, SoldierObject inEnemy, GroundHitter inHitter)
		{
			inSoldier.SetAI(new AIWeakWalk(inSoldier, inHitter));
		}
	}
}
