/*
 * Equipment window. It builds an icon list with one MyIcon for each item from
 * ItemManager.GetsValue, each showing the item's sprite, and adds an OK button that disposes the
 * form. Clicking an icon toggles its item's equip flag. Equipping is refused once the number of
 * equipped icons reaches ItemManager.MAX_HAVE_ITEM. MyIcon writes the flag straight to the item
 * object and tints the icon, so each click changes the item at once; OK only closes the window.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.HaveControl;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Item;

namespace Ixralin.Game.Map.Shop.Forms
{
    public class SetForm : Form
    {
        private static readonly Vector2 WINDOW_SIZE = new Vector2(150, 150);
        private static readonly Vector2 WINDOW_POS = new Vector2(120, 120);

        private static Vector2 ICON_LIST_POS = new Vector2(0, 5);
        private static Vector2 ICON_LIST_SIZE = new Vector2(150, 150);
        private static Vector2 SPACE_SIZE = new Vector2(8, 8);
        private static Vector2 OK_POS = new Vector2(20, 110);
        

        private ListView<MyIcon> m_IconView;
        private Button m_OKButton;

        public SetForm(GameDevice inDevice,ItemManager inItemMr)
            : base(inDevice.Graphics())
        {
            m_IconView = new ListView<MyIcon>(inDevice.Graphics());
            m_IconView.SetViewMode(ListView.VIEW_MODE.COLUMN_MAX_RAW_FIXED);
            m_IconView.SetSpaceSize(SPACE_SIZE);
            m_IconView.SetPos(ICON_LIST_POS);
            this.Controls.Add(m_IconView);

            // One icon is made per item, and each gets OnLeftClick. This is what lets OnLeftClick
            // cast its sender to MyIcon.
            foreach (var item in inItemMr.GetsValue())
            {
                var sprite = inDevice.DB().CreateSprite(item.GetSpriteID());
                var icon = new MyIcon(inDevice, sprite, item);
                icon.GetLeftClickEvents().Add(OnLeftClick);
                m_IconView.Add(icon);
            }

            m_OKButton = new Button(inDevice.Graphics());
            m_OKButton.SetPos(OK_POS);
            m_OKButton.SetText("OK");
            m_OKButton.GetLeftClickEvents().Add(OnOKClick);
            this.Controls.Add(m_OKButton);

            // The window's position and size are set after its children are added; child positions
            // such as OK_POS are relative to the window.
            this.SetPos(WINDOW_POS);
            this.SetSize(WINDOW_SIZE);
        }


        /// <summary>
        /// Counts equipped icons by asking each icon in the list view, and each icon reads its item
        /// object's flag. The count is rebuilt on every click rather than cached.
        /// </summary>
        private int CalcEquipCount()
        {
            int equip = 0;
            foreach (var icon in m_IconView.GetItems())
            {
                if (icon.GetIsEquip())
                {
                    equip++;
                }
            }
            return equip;
        }

        private void OnOKClick(ControlBase inControl, Ralbetro.Xna.Framework.XnaForms.Event.ControlEvent inEvent)
        {
            // Nothing is rolled back or committed here, because every toggle has already been
            // written to its item object.
            this.Dispose();
        }

        private void OnLeftClick(ControlBase inControl, Ralbetro.Xna.Framework.XnaForms.Event.ControlEvent inEvent)
        {
            var icon = (MyIcon)inControl;
            // Unequipping is always allowed, whatever the current count.
            if (icon.GetIsEquip())
            {
                icon.SetIsEquip(false);
                return;
            }
            
            // For example, if MAX_HAVE_ITEM were 3 and 3 icons were equipped, 3 <= 3 holds and the
            // click is ignored. With 2 equipped, the clicked item becomes the third.
            if(ItemManager.MAX_HAVE_ITEM <= CalcEquipCount())
            {
                return ;
            }
            icon.SetIsEquip(true);
        }
        #region クラス
        private class MyIcon : IconButton
        {
            /// <summary>
            /// Equipped icons are drawn with opaque white and unequipped ones with grey, both set
            /// as the button's default colour.
            /// </summary>
            private static Color EQUIP_COLOR = new Color(255, 255, 255, 255);
            private static Color NOT_EQUIP_COLOR = new Color(136, 136, 136, 255);
            private ItemObjectBase m_ItemObject;

            public MyIcon(GameDevice inDevice, DrawSprite inIcon, ItemObjectBase inItemObject):
                base(inDevice.Graphics(),inIcon)
            {
                m_ItemObject = inItemObject;
                // The initial tint comes from the item's current flag; passing it through
                // SetIsEquip writes the same value back to the item.
                SetIsEquip(m_ItemObject.GetIsEquip());
            }

            public int GetItemID()
            {
                return m_ItemObject.GetItemID();
            }

            public bool GetIsEquip()
            {
                return m_ItemObject.GetIsEquip();
            }

            public void SetIsEquip(bool isEquip)
            {
                m_ItemObject.SetIsEquip(isEquip);
                // The tint follows the value read back from the item object, not the isEquip
                // argument.
                if (m_ItemObject.GetIsEquip())
                {
                    SetDefaultColor(EQUIP_COLOR);
                }
                else
                {
                    SetDefaultColor(NOT_EQUIP_COLOR);
                }
            }
        }
        #endregion
    }
}
