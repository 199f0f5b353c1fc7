/*
 * This is strong-type wandering: when the walk ends the soldier returns to AIStrongStop, and a
 * nearby player is ignored. OnPurpose is a static arrival callback that starts rain through the
 * weather device, attaches it to the soldier for SetWether's three-second life, and reverts the
 * soldier to its default AI.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Weather;

namespace Callabex.Game.Soldier.AI.Strong
{
	public class AIStrongWalk : AIFreeWalkBase
	{
		public static void OnPurpose(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice) 
		{
			WetherBase weather = inDevice.Wether().AddObject(WetherEnum.RAIN); 

			inSoldier.SetWether( weather );

			// The soldier drops back to the idle AI of whatever AI type it has when the callback
			// runs.
			inSoldier.SetDefaultAI();
		}

		public override AIType GetAIType()
		{
			return AIType.Strong;
		}

		public AIStrongWalk( SoldierObject inSoldier, GroundHitter inHitter )
			: base( inSoldier, inHitter )
		{
			
		}

		protected override void OnWalkEnd( SoldierObject inSoldier )
		{
			inSoldier.SetAI( new AIStrongStop() );
		}

		public override void OnPlayerNear( SoldierObject inSoldier, SoldierObject inArmy, GroundHitter inHitter )
		{
		}

		
	}
}
