/* Name:ItemZoon
 * Type:Class
 * 味方を配置する
 * 
 * Super:ItemObjectBase
 */	

using System;
using ItemObjectXML = GameLib.Asset.Item.ItemObjectXML;
using ItemObjectBase = Ixralin.Game.Map.Item.ItemObjectBase;
using SoldierBase = Ixralin.Game.Map.Soldier.SoldierBase;
using SoldierCharacter = Ixralin.Game.Map.Soldier.SoldierCharacter;
using IKRadianMatrix = Ixralin.Lib.Maths.IKRadianMatrix;
using SoldierManager = Ixralin.Game.Map.Soldier.SoldierManager;
using Microsoft.Xna.Framework;
using Ixralin.Lib.Maths;

namespace Ixralin.Game.Map.Item.Effect	{
	/// <summary>
	/// Using this item spawns one ANIMAL soldier at the player's current position through the
	/// shared soldier manager.
	/// </summary>
	public class ItemZoon : ItemObjectBase	{
		/* Field */
		/* Constant Field */
		private const int GROUND_ARMY_ID = 1;
		private const int FLY_ARMY_ID = 2;

		/// <summary>
		/// Passed as the id argument of AddSoldier on every use.
		/// </summary>
		private const int SOLDIER_ID = 1;

		private SoldierManager m_SoldierManager;
		private IKRadianMatrix m_SphereMatrix;

		public ItemZoon( ItemObjectXML inXML, SoldierManager inArmyManager)
			:base(inXML)
		{
			m_SoldierManager = inArmyManager;
			m_SphereMatrix = new IKRadianMatrix();
		}


		/* Virtual Constant Function:GetItemType アイテムの種類を取得する  */
		public override Ixralin.Lib.Asset.Item.ItemEffectType GetItemType() {
			// Reports NAP_ANIMAL whatever XML was passed to the constructor.
			return Ixralin.Lib.Asset.Item.ItemEffectType.NAP_ANIMAL;
		}

		/* Method:ItemUseAction */
		public override void ItemUseAction() {
			// The position is read at use time rather than stored at construction, so the soldier
			// appears wherever the player stands at that moment.
			Vector3 trans = m_SoldierManager.GetPlayer().GetTrans();
			m_SoldierManager.AddSoldier(SoldierCharacter.ANIMAL, trans, SOLDIER_ID);
		}
	}
}
