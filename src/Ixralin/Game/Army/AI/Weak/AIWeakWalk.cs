/* Name:AIWeakWalk
 * Type:Class
 * 
 * Extends: public class AIFreeWalkBase
 * 
 * Constructor:AIWeakWalk 
 * @aram inArmy 自分自身
 * @param inHitter 高さ調整
 * 
 * 
 * Virtual  Method:OnWalkEnd
 * Virtual  Method:OnPlayerNear
 * Virtual  Method:GetCharacter
 */

using System;

using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Soldier.Players;
using Ixralin.Game.Map;

namespace Ixralin.Game.Army.AI.Weak
{
	/// <summary>
	/// Free-walk AI for animal soldiers; it hands control to a stop AI when a walk ends and to
	/// AIWeakWeak when the player is near.
	/// </summary>
	public class AIWeakWalk : AIFreeWalkBase
	{
		public AIWeakWalk( SoldierBase inArmy , GroundHitter inHitter)
			:base( inArmy,inHitter)
		{
		}

		/* Method:OnWalkEnd */
		protected override void OnWalkEnd()
		{
			// Replaces this AI on its own soldier, so nothing on this object should be used after
			// this call.
			this.GetSoldierObject().SetAI(new AIWeakStop(GetSoldierObject()));
		}

		/* Method:OnPlayerNear */
		public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
		{
			GetSoldierObject().SetAI(new AIWeakWeak(GetSoldierObject(),inHitter, inSoldierManager));
		}

		/* Method:GetCharacter */
		public override SoldierCharacter GetCharacter()
		{
			return SoldierCharacter.ANIMAL;
		}
	}
}
