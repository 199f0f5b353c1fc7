/*
 * Per-frame task that opens the shop form when the player touches a shop building. It scans the
 * buildings for a shop whose transformed bounding sphere intersects the player's. It remembers the
 * last hit, so one contact opens the form once instead of every frame.
 */
namespace Callabex.Game.Map.Task
{
	using System;
	using Ralbetro;
	using Microsoft.Xna.Framework;
	using Callabex.Lib.Asset.Soldier;
	using Callabex.Game.Map.Soldier;
	using Callabex.Game.Map.Build;
	using Callabex.Game.Map.Forms.Common.Shop;
	using Callabex.Lib.Asset.Build;
	using Callabex.Game.Gold;
	public class ShopSoldierHitTask : GameTaskObject
	{
		private BuildManager m_ShopManager;
		private SoldierManager m_SoldierManager;
		private BuildObjectBase m_LastShop;
		private GoldManager m_Gold;
		public ShopSoldierHitTask(SoldierManager inSoldir, GoldManager inGold, BuildManager inShop) : base(inSoldir.Device(), Proiority.ShopSoldierHitTask)
		{
			this.m_ShopManager = inShop;
			this.m_SoldierManager = inSoldir;
			this.m_Gold = inGold;
			this.m_LastShop = null;
		}
		private BuildObjectBase FindHitShop()
		{
			SoldierObject player = this.m_SoldierManager.GetPlayer();
			// Buildings that are not shops are skipped, and the first match in the manager's order
			// wins.
			foreach (BuildObjectBase shop in this.m_ShopManager.Gets())
			{
				if (shop.GetBuildType() == BuildType.Shop)
				{
					BoundingSphere shop_sphere = shop.GetTransformedSphere();
					BoundingSphere player_sphere = player.GetTransformedSphere();
					if (shop_sphere.Intersects(player_sphere))
					{
						return shop;
					}
				}
			}
			return null;
		}
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			BuildObjectBase hit_shop = this.FindHitShop();
			// Touching no shop clears the memory, so the next touch opens a new form. While a shop
			// is remembered, no form opens, even if the player moves straight onto a different
			// shop.
			if (null == hit_shop)
			{
				this.m_LastShop = null;
			}
			else
			{
				if (null == this.m_LastShop)
				{
					ShopForm new_form = new ShopForm(inLap, this.m_Gold, this.m_SoldierManager);
					inLap.Form().Show(new_form);
					this.m_LastShop = hit_shop;
				}
			}
		}
	}
}
