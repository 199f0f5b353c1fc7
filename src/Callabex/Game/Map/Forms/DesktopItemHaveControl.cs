/*
 * Shows one item slot bound to a keyboard key. The slot has a background icon, a label naming the
 * key, and an ItemControl holding the item. A click of the bound key, or a joystick X-button click
 * checked with index 0, uses the slot's item on the player through the ItemUseDevice. Each use
 * lowers the item by one and refreshes the item display. SetIsViewDesktop sets the shown flag and
 * the visibility together, and the slot is set not to take focus.
 */
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Callabex.Game.Map.Item;
using Ralbetro.Designe.EventObservers;
using Ralbetro.Xna.Framework.XnaForms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Forms
{
    /// <summary>
    /// 見るアイテム
    /// </summary>
    public class DesktopItemHaveControl : GroupControl
    {
        // デフォルト
        private const string DEFAULT = "Icon/Keyboard";
        // 使うフォント
        private const string FONT = "Font/Joy";

        // アイテム使用するためのもの
        private ItemUseDevice m_Use;
        // ゲームデバイス
        private GameDevice m_Device;
        // 押すキーボードの値
        private Keys m_key;
        /// <summary>
        /// 入力デバイスをラベル
        /// </summary>
        private Label m_InputLabel;

        // 後ろの絵
        private PictureBox m_BackPicture;
        // アイテムコントロール
        private ItemControl m_ItemControl;


        // キーボードの場所
        private static Vector2 INPUT_POS = new Vector2(8, 8);
        // アイテムの場所
        private static Vector2 ITEM_POS = new Vector2(5, -5);
        // 今見てるかどうか
        private bool m_IsViewDesktop;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DesktopItemHaveControl(GameDevice inDevice, ItemUseDevice inUseDevice, Keys inKey)
            : base(inDevice.Graphics())
        {
            m_Device = inDevice;

            // The background sprite is sized to IconButton's icon size.
            m_BackPicture = new PictureBox(inDevice.DB().CreateSprite(DEFAULT));
            m_BackPicture.SetSize(IconButton.ICON_SIZE);

            AddControl(m_BackPicture);

            // テキスト
            m_InputLabel = new Label(inDevice.Graphics(), FONT);
            // The label shows the key's enum name; for example, Keys.D1 is shown as "D1".
            m_InputLabel.SetText(inKey.ToString());
            m_InputLabel.SetPos(INPUT_POS);
            AddControl(m_InputLabel);

            // アイテムコントロール
            m_ItemControl = new ItemControl(inDevice);
            // Offset (5, -5) shifts the item right and up from the group's origin.
            m_ItemControl.SetPos(ITEM_POS);
            AddControl(m_ItemControl);

            SetHasEdge(false);
            SetHasRect(false);

            m_Use = inUseDevice;
            m_Device = inDevice;
            m_key = inKey;
            // The slot starts visible; going through the setter keeps the flag and visibility in
            // step.
            SetIsViewDesktop(true);
            // The slot does not accept focus; its input arrives through the keyboard and joystick
            // handlers registered next.
            SetFocusOK(false);
            GetKeyboardEvents().Add(OnKeyboard);
            GetJoyscickEvents().Add(OnJoystick);
        }
        /// <summary>
        /// キーボードの入力を返す
        /// </summary>
        /// <returns></returns>
        public Keys GetKey()
        {
            return m_key;
        }

        /// <summary>
        /// 今見ているかどうかを設定する
        /// </summary>
        public void SetIsViewDesktop(bool isDesktop)
        {
            // The flag and visibility change together here, so GetIsViewDesktop returns the value
            // last passed to this method.
            m_IsViewDesktop = isDesktop;
            SetVisiable(isDesktop);
        }

        /// <summary>
        /// 今見ているかどうかを返す
        /// </summary>
        /// <returns></returns>
        public bool GetIsViewDesktop()
        {
            return m_IsViewDesktop;
        }
        /// <summary>
        /// キーボード入力時
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnKeyboard(Control inControl, ControlEvent inEvent)
        {
            // Only a click of the bound key triggers a use; other keys reaching this control are
            // ignored.
            if (inEvent.Keyboard().IsClick(m_key))
            {
                ItemUse(GetItem());
            }
        }
        /// <summary>
        /// アイテム使用時
        /// </summary>
        /// <param name="inItem"></param>
        private void ItemUse(ItemObjectBase inItem)
        {
            // Nothing happens when the soldier has no player or the slot holds no item. The null
            // checks come before IsAlive is called.
            if (m_Use.Soldier().GetPlayer() == null ||
                 inItem == null) return;
            // The use, the decrement and the refresh run only while the item reports IsAlive.
            if(inItem.IsAlive())
            {
                inItem.ItemUseAction(m_Use.Soldier().GetPlayer(), m_Use);
                // AddItem(-1) runs after the effect, once per click, so two clicks call it twice.
                inItem.AddItem(-1);
                // Refreshes the item display so it reflects the item after the use.
                m_ItemControl.Update();
            }
        }
        /// <summary>
        /// ジョイスティック入力時
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnJoystick(Control inControl, ControlEvent inEvent)
        {
            // The joystick path calls the same ItemUse as the keyboard path, so both inputs behave
            // the same.
            if (inEvent.Joy().IsClick(0, XButton.X))
            {
                ItemUse(GetItem());
            }
        }
        #region アイテム設定

        /// <summary>
        /// アイテム取得
        /// </summary>
        /// <returns></returns>
        public ItemObjectBase GetItem()
        {
            return m_ItemControl.GetItemObject();
        }
        /// <summary>
        /// アイテムを設定する
        /// </summary>
        /// <param name="inItem"></param>
        public void SetItem(ItemObjectBase inItem)
        {
            m_ItemControl.SetItemObject(inItem);
        }
        #endregion

        /// <summary>
        /// Holds one item and compares a given item against it with ==.
        /// </summary>
        private class Finder
        {
            private ItemObjectBase m_Item;
            public Finder(ItemObjectBase inItem)
            {
                m_Item = inItem;
            }
            public bool IsCompare(ItemObjectBase inItem)
            {
                return inItem == m_Item;
            }
        }
    }
}
