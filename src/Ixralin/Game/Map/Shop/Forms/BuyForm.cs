/*
 * Shop window that lists the offered items the player does not already hold. Each row shows an
 * icon, a name, a cost and a Buy button. Buying adds the item to the ItemManager and rebuilds the
 * list, so the bought item drops out. OK closes the window.
 */
using System.Collections.Generic;
using Ixralin.DB;
using Ixralin.Game.Map.Item;
using GameLib.Asset.Item;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;

namespace Ixralin.Game.Map.Shop.Forms {
	public class BuyForm : Ralbetro.Xna.Framework.XnaForms.Form {
		private const int EQUIP_MAX = 3;
		static readonly Vector2 WINDOW_SIZE = new Vector2(300, 300);
		private static readonly Vector2 WINDOW_POS = new Vector2(120,120);

		static Vector2 ICON_LIST_POS = new Vector2(0, 5);
		static Vector2 ICON_LIST_SIZE = new Vector2(150, 150);
		static Vector2 SPACE_SIZE = new Vector2(8, 8);

		static Vector2 OK_POS = new Vector2(20, 110);
		ListView<MyItem> m_IconView;
		Button m_OKButton;
		IxralinDB m_DB;
		ItemManager m_ItemMr;
		IEnumerable<ShopItem> m_Items;
		GameDevice m_Device;

		public BuyForm(GameDevice inDevice,ItemManager inItemMr, IEnumerable<ShopItem> inItems) : base(inDevice.Graphics()) {
			m_DB = inDevice.DB();
			m_ItemMr = inItemMr;
			m_Items = inItems;
			m_Device = inDevice;

			m_IconView = new ListView<MyItem>(inDevice.Graphics());
			m_IconView.SetViewMode(ViewMode.Horizon);
			m_IconView.SetSpaceSize(SPACE_SIZE);
			m_IconView.SetPos(ICON_LIST_POS);
			Controls.Add(m_IconView);

			m_OKButton = new Button(inDevice.Graphics());
			m_OKButton.SetPos(OK_POS);
			m_OKButton.SetText("OK");
			m_OKButton.GetLeftClickEvents().Add(OnOKClick);
			Controls.Add(m_OKButton);
			UpdateIcons();

			SetPos(WINDOW_POS);
			SetSize(WINDOW_SIZE);
		}
		private void UpdateIcons() {
			m_IconView.Clear();
			// Rebuilds the view from scratch, using only the offers that survive the ownership
			// filter.
			foreach (var i in FindBuyItems(m_Items)) {
				ItemObjectXML iXML;
				DrawSprite icon;
				// Looks up the item's XML by its id to get its sprite and display name.
				iXML = m_DB.FindItem(i.GetItemID());
				icon = m_DB.CreateSprite(iXML.m_SpriteID);
				var row = new MyItem(m_Device.Graphics(), m_ItemMr, icon, iXML.m_Name, i.GetCost(), i.GetItemID());
				m_IconView.Add(row);
			}
		}
		/// <summary>
		/// Linear scan over the held items, so FindBuyItems costs held × offered comparisons.
		/// </summary>
		private bool IsContains(int inItemID) {
			foreach (var i in m_ItemMr.GetsValue()) {
				if (i.GetItemID() == inItemID) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Keeps shop order and drops items already held. Offers 1, 2, 3 with item 2 held give [1,
		/// 3].
		/// </summary>
		List<ShopItem> FindBuyItems(IEnumerable<ShopItem> inItems) {
			var array = new List<ShopItem>();
			foreach (var i in inItems) {
				if (!IsContains(i.GetItemID())) {
					array.Add(i);
				}
			}
			return array;
		}
		private class MyItem : GroupControl {
			private int m_ItemID;
			private int m_Cost;
			private Label m_CostLabel;
			private Label m_NameLabel;
			private PictureBox m_IconButton;
			private Button m_BuyButton;
			private ItemManager m_ItemManager;

			static readonly Vector2 COST_POS = new Vector2(70,0);
			static readonly Vector2 NAME_POS = new Vector2(40,0);
			static readonly Vector2 ICON_POS = new Vector2(0, 0);
			static readonly Vector2 BUY_POS = new Vector2(120,0);
			static Color EQUIP_COLOR = new Color(255, 255, 255, 255);
			static Color NOT_EQUIP_COLOR = new Color(136, 136, 136, 255);
			public MyItem(GraphicsManager inGraphics,ItemManager inItemMr,
				DrawSprite inIcon, string inName, int inCost,int inItemID) {

				m_ItemID = inItemID;
				m_Cost = inCost;
				m_ItemManager = inItemMr;

				m_IconButton = new PictureBox(inIcon);
				m_IconButton.SetPos(ICON_POS);
				m_IconButton.SetSize(IconButton.ICON_SIZE);
				Controls.Add(m_IconButton);

				m_CostLabel = new Label(inGraphics);
				m_CostLabel.SetPos(COST_POS);
				// A cost of 30 is shown as "30G".
				m_CostLabel.SetText(m_Cost.ToString() + "G");
				Controls.Add(m_CostLabel);


				m_NameLabel = new Label(inGraphics);
				m_NameLabel.SetPos(NAME_POS);
				m_NameLabel.SetText(inName);
				Controls.Add(m_NameLabel);

				m_BuyButton = new Button(inGraphics);
				m_BuyButton.SetPos(BUY_POS);
				m_BuyButton.SetText("Buy");
				m_BuyButton.GetLeftClickEvents().Add(OnLeftClick);
				Controls.Add(m_BuyButton);
			}
			public int GetItemID() {
				return m_ItemID;
			}
			public int GetCost() {
				return m_Cost;
			}
			public override Ralbetro.Maths.FloatRectangle GetRect() {
				return Controls.CalcHitRect();
			}

			private void OnLeftClick(ControlBase inControl, ControlEvent inEvent) {
				// The cast requires this row to sit inside a BuyForm. UpdateIcons runs after
				// AddHaveItem so the filter already sees the new item, and it clears and replaces
				// this row as well.
				var form = (BuyForm)FindForm();
				m_ItemManager.AddHaveItem(m_ItemID);
				form.UpdateIcons();
			}
		}

		/// <summary>
		/// Closes the window by disposing the form.
		/// </summary>
		private void OnOKClick(ControlBase inControl, ControlEvent inEvent) {
			Dispose();
		}
	}
}
