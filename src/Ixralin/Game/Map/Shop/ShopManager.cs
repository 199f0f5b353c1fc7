/*
 * Owns the map's shops. Add builds a ShopObject from XML with the shared ground hitter, registers
 * it as a child task of this manager, and also records it in a list that Gets returns read-only.
 */
using Ixralin.Lib.Asset;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Base;
using Ixralin.Lib.Asset.Map;
using Ixralin.Game.Map.Ground;
using System.Collections.ObjectModel;

namespace Ixralin.Game.Map.Shop
{
	public class ShopManager : GameTaskObject
	{
		private GroundHitter m_Creator;

		private SukList<ShopObject> m_Shops;

		public ShopManager(GameDevice inInit, GroundHitter inCreator)
			:base(inInit)
		{
			m_Creator = inCreator;
			m_Shops = new SukList<ShopObject>();
		}

		/* Method:Add 商店を追加する*/
		public void Add(ShopInMapXML inXML)
		{
			var shop = new ShopObject(this.Init(), m_Creator, inXML);
			AddChildTask(shop);
			m_Shops.Add(shop);
		}

		/* Methdo:Gets shopリストを取得する */
		public ReadOnlyCollection<ShopObject> Gets()
		{
			return m_Shops.Gets();
		}
	}
}
