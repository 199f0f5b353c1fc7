/*
 * An item that switches a soldier's flying state when used. A soldier on the ground starts flying.
 * A flying soldier lands only if the ground hit test at their position returns a result; otherwise
 * they keep flying.
 */
using Ralbetro.Xna.Graphics;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Item;
using Ralbetro.Xna.Maths;

using Microsoft.Xna.Framework;
using Callabex.Game;

namespace Callabex.Game.Map.Item.Effect {
	public class ItemFly : ItemObjectBase {
		public ItemFly(GameDevice inDevice,
						  GameLib.Asset.Item.ItemObjectXML inXML)
			: base(inDevice, inXML) {
			
		}

		/// <summary>
		/// 地面に着地できるか判定
		/// </summary>
		private bool CanOnGround(SoldierObject soldier, GroundHitter inHitter) {
			// The flag is cleared before the hit test, so GroundHitter is queried as if the
			// soldier were not flying. ItemUseAction then overwrites the flag with the final
			// result in every case.
			soldier.SetIsFly(false);
			MyPickingResult inGroundResult = inHitter.GroundHit(
				soldier.GetIsFly(), true, soldier.GetTrans());
			if (inGroundResult == null) {
				return false;
			}
			return true;
		}

		public override Lib.Asset.Item.ItemType GetItemType() {
			return ItemType.Tornade; 
		}

		public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice) {
            bool isFly = inUser.GetIsFly();
			bool isNowFly;
			if (isFly) {
				if (CanOnGround(inUser, inDevice.Hitter())) {
					isNowFly = false;
				} else {
					isNowFly = true;
				}
			} else {
				isNowFly = true;
			}
			inUser.SetIsFly(isNowFly);
		}
	}
}
