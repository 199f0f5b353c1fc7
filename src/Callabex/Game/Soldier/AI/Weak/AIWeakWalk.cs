/*
 * This is weak-type wandering that returns to AIWeakStop when the walk ends. Unlike the strong
 * walker, it reacts to a nearby soldier by switching to AIWeakWeak aimed at that target.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Strong;
using Ralbetro.Maths;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Soldier.AI.Weak
{
	public class AIWeakWalk : AIFreeWalkBase
	{

		public AIWeakWalk( SoldierObject inSoldier, GroundHitter inHitter ) :
			base( inSoldier, inHitter )
		{
			
		}

		public override AIType GetAIType()
		{
			return AIType.Weak;
		}

		protected override void OnWalkEnd( SoldierObject inSoldier )
		{
			inSoldier.SetAI( new AIWeakStop() );
		}

		public override void OnPlayerNear( SoldierObject inSoldier, SoldierObject inTarget, GroundHitter inHitter )
		{
			// This AI is replaced at once, and the new one receives the target and the ground
			// hitter.
			inSoldier.SetAI( new AIWeakWeak( inSoldier, inTarget, inHitter ) );
		}

		
	}
}
