/* Name:AIWeakPurpose
 * Type:Class
 * 
 * Extends: class AIPurposeMoveBase
 * 
 * Constructor:AIWeakPurpose
 * @param inArmy このクラスを所持するもの
 * @param inTarget 動く方向
 * 
 *
 * Virtual  Method:OnPurpose
 * Virtual  Method:GetCharacter
 */

using System;

using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ixralin.Game.Army.AI.Weak;

namespace Ixralin.Game.Army.AI.Ignore
{
	/// <summary>
	/// Moves an animal toward a fixed target, then switches it to AIWeakStop on arrival.
	/// </summary>
	public class AIWeakPurpose : AIPurposeMoveBase
	{
		public AIWeakPurpose(SoldierBase inArmy, Vector3 inTarget)
			: base(inArmy, inTarget)
		{
		}


		/* Virtual Method:OnPurpose */
		protected override void  OnPurpose()
		{
			// Swapping the AI ends this purpose move; the target is not kept.
			GetSoldierObject().SetAI(new AIWeakStop(GetSoldierObject()));
		}

		/* Virtual Method:GetCharacter */
		public override SoldierCharacter  GetCharacter()
		{
 			return SoldierCharacter.ANIMAL;
		}
	}
}
