/*
 * Side panel that lists equipped, non-passive items as icon buttons in a vertical list, rebuilt
 * whenever the ItemManager adds or deletes an item. Clicking a button, or right-clicking the
 * panel, uses an item and pays its cost from the GoldManager. The mouse wheel moves the selection
 * one step, wrapping at both ends.
 */
using System;
using Ixralin.DB;
using Ixralin.Game.Map.Genki;
using Ixralin.Game.Map.Item;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Forms {
	public class ItemGroupControl : GroupControl {
		private ListControl<MyIconButton> m_ItemList;
		private GoldManager m_Genki;
		private ItemManager m_ItemManager;
		private IxralinDB m_DB;
		private GraphicsManager m_Graphics;

		static Vector2 SIZE = new Vector2(100, 400);
		static Vector2 DEFAULT_SPACE = new Vector2(0, 5);

		/// <summary>
		/// Sorts buttons by ascending numeric item type; types 1 and 3 give -2, so type 1 comes
		/// first.
		/// </summary>
		private int IsCompare(MyIconButton inIconA, MyIconButton inIconB) {
			return (int)inIconA.GetEffect().GetItemType() - (int)inIconB.GetEffect().GetItemType();
		}

		public ItemGroupControl(GameDevice inDevice, GoldManager inGenki, ItemManager inItemManager) {
			m_Genki = inGenki;
			m_Graphics = inDevice.Graphics();
			m_ItemManager = inItemManager;

			m_ItemList = new ListControl<MyIconButton>(inDevice.Graphics(), SIZE);
			m_ItemList.SetViewMode(ViewMode.Vertical);
			m_ItemList.SetSpaceSize(DEFAULT_SPACE);
			m_ItemList.GetSelectIndexChanged().Add(OnIndexChange);
			Controls.Add(m_ItemList);

			m_DB = inDevice.DB();
			// One handler serves both add and delete because it ignores its argument and rebuilds
			// everything, which is also why the initial fill can pass null.
			inItemManager.AddDeleteEvent(OnUpdateItems);
			inItemManager.AddNewEvent(OnUpdateItems);
			OnUpdateItems(null);
		}

		private void OnUpdateItems(ItemObjectBase inItem) {
			// Clears the list first, so a rebuild never leaves duplicate or stale buttons.
			m_ItemList.Clear();
			foreach (var item in m_ItemManager.GetsValue()) {
				if (item.GetIsEquip() && !item.IsPassive()) {
					AddItem(item);
				}
			}
		}

		public void OnIndexChange(ControlBase inControl, ControlEvent inEvent) {
			var button = (MyIconButton)inControl;
		}

		private void AddItem(ItemObjectBase inItem) {
			var sprite = m_DB.CreateSprite(inItem.GetSpriteID());
			var button = new MyIconButton(m_Graphics, sprite, inItem, inItem.GetCost());
			button.GetLeftClickEvents().Add(OnClick);
			m_ItemList.Add(button);
			// An index of -1 means nothing is selected, so the first button added becomes the
			// selection.
			if (m_ItemList.GetSelectIndex() == -1) {
				m_ItemList.SetSelectIndex(0);
			}
			m_ItemList.Sort(IsCompare);
		}

		/// <summary>
		/// Returns the selection moved by inAdd, wrapped around. With 4 buttons, index 3 + 1 gives
		/// 0 and index 0 - 1 gives 3. An empty list gives -1.
		/// </summary>
		private int GetAddWheel(int inAdd) {
			if (m_ItemList.GetItemCount() == 0) {
				return -1;
			}
			int index = m_ItemList.GetSelectIndex() + inAdd;
			if (index >= m_ItemList.GetItemCount()) {
				return 0;
			}
			if (index < 0) {
				return m_ItemList.GetItemCount() - 1;
			}
			return index;
		}

		public void OnRightClick(ControlBase inControl, ControlEvent inEvent) {
			var button = m_ItemList.GetSelectItem();
			if (button != null) {
				button.UseItem(m_Genki);
			}
		}

		public void OnMouseWheel(ControlBase inControl, ControlEvent inEvent) {
			int wheel = inEvent.Mouse().GetThisScrollWheel() - inEvent.Mouse().GetOldScrollWheel();
			// Only the sign of the notch count is used, so any amount of upward scrolling moves
			// the selection back by exactly one, and any downward scrolling moves it forward by
			// one.
			float notch = wheel / 120f;
			if (notch > 0) {
				m_ItemList.SetSelectIndex(GetAddWheel(-1));
			} else if (notch < 0) {
				m_ItemList.SetSelectIndex(GetAddWheel(1));
			}
		}

		private void OnClick(ControlBase inControl, ControlEvent inEvent) {
			var button = (MyIconButton)inControl;
			button.UseItem(m_Genki);
		}

		/// <summary>
		/// The hit area is the union of the child controls, not a fixed size.
		/// </summary>
		public override Ralbetro.Maths.FloatRectangle GetRect() {
			return Controls.CalcHitRect();
		}

		public class MyIconButton : IconButton {
			private ItemObjectBase m_Effect;
			private int m_Cost;

			public MyIconButton(GraphicsManager inGraphics, DrawSprite inSprite, ItemObjectBase inEffect, int inCost)
				: base(inGraphics, inSprite) {
				m_Effect = inEffect;
				m_Cost = inCost;
			}
			public ItemObjectBase GetEffect() {
				return m_Effect;
			}
			public void UseItem(GoldManager inGenki) {
				int genki = inGenki.GetGenki();
				// Spending is allowed down to exactly zero: with 50 genki and a cost of 50 the
				// item is used. Otherwise nothing is charged and no effect runs.
				if (genki - m_Cost >= 0) {
					inGenki.AddGenki(-m_Cost);
					m_Effect.ItemUseAction();
				}
			}
			public int GetItemCost() {
				return m_Cost;
			}
			public override void OnDefault() {
				base.OnDefault();
			}
			public override void OnDown() {
				base.OnDown();
			}
			public override void OnOver() {
				base.OnOver();
			}
		}
	}
}
