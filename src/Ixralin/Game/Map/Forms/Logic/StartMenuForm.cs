/*
 * Builds the in-map start menu. It shows a left-aligned list of icon buttons for the items that
 * are equipped and not passive, followed by Option and End buttons. Each icon button wraps one
 * item with its cost; a left click records that item as the selection in the shared
 * LogicItemSelectControl and then disposes the form found by FindForm. If one of the listed items
 * is the selection at open time, its button receives focus. Option and End each show another form
 * through the device's FormManager and leave this menu open. The menu's hit area comes from its
 * controls rather than from a fixed size.
 */
using Ixralin.Game.Forms.Menu;
using Ixralin.Game.Map.Events.Objects;
using Ixralin.Game.Map.Genki;
using Ixralin.Game.Map.Item;
using Ixralin.Lib.Audios;
using Ralbetro.Maths;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace Ixralin.Game.Map.Forms.Logic
{
    //--------------------------------------------------
    /// <summary>
    /// スタートメニューのフォーム
    /// </summary>
    //--------------------------------------------------
    public class StartMenuForm : Form
    {
        private static readonly Vector2 OPTION_POS = new Vector2(0, 100);
        private static readonly Vector2 GAME_END_POS = new Vector2(0, 130);
        private static Vector2 SIZE = new Vector2(100, 400);
        private static Vector2 DEFAULT_SPACE = new Vector2(0,5);

        //--------------------------------------------------
        /// <summary>
        /// 行動アイテムの可視化
        /// </summary>
        //--------------------------------------------------
        public class MyIconButton : IconButton
        {
            private ItemObjectBase m_Effect;
            private int m_Cost;
            private LogicItemSelectControl m_Logics;

            /// <summary>
            /// The click handler is attached here, so every button built this way selects its item
            /// on a left click.
            /// </summary>
            public MyIconButton(Ralbetro.Xna.Graphics.GraphicsManager inGraphics, LogicItemSelectControl inLogic, DrawSprite inSprite, ItemObjectBase inEffect, int inCost):
                base(inGraphics, inSprite)
            {
                m_Effect = inEffect;
                m_Cost = inCost;
                m_Logics = inLogic;
                GetLeftClickEvents().Add(OnSelect);
            }

            public ItemObjectBase GetEffect()
            {
                return m_Effect;
            }

            /// <summary>
            /// 行動アイテムを使う
            /// </summary>
            public void UseItem(GoldManager inGenki)
            {
                int genki = inGenki.GetGenki();
                // The purchase is refused when it would push the balance below zero, while a
                // balance exactly equal to the cost is allowed. For example, genki 10 with cost 10
                // leaves 0, while genki 9 returns with nothing spent and the item unused.
                if ((genki - m_Cost) < 0)
                {
                    return;
                }
                // The cost is taken by adding its negative, and this happens before the item's
                // action runs.
                inGenki.AddGenki(-m_Cost);
                m_Effect.ItemUseAction();
            }

            /// <summary>
            /// アイテムの値段
            /// </summary>
            /// <returns>値段</returns>
            public int GetItemCost()
            {
                return m_Cost;
            }

            public override void OnDefault()
            {
                base.OnDefault();
            }

            public override void OnDown()
            {
                base.OnDown();
            }

            public override void OnOver()
            {
                base.OnOver();
            }

            private void OnSelect(ControlBase inControl, ControlEvent inEvent)
            {
                // The selection is recorded first, and then the enclosing form returned by
                // FindForm is disposed.
                m_Logics.SetSelect(m_Effect);
                FindForm().Dispose();
            }
        }

        //------------------
        // メンバ変数
        //------------------
        private ListView<MyIconButton> m_ItemList;
        private ItemManager m_ItemManager;
        private LogicItemSelectControl m_Logic;

        private Button m_GameEndButton;
        private Button m_OptionButton;

        private FormManager m_FormManager;
        private GameDevice m_Device;
        private ModuleBuilder m_Builder;

        /// <summary>
        /// Orders buttons by the integer value of their item type, in ascending order. The
        /// difference is negative, zero or positive, as Sort expects; for example, types 2 and 5
        /// give -3, so type 2 sorts first.
        /// </summary>
        private int IsCompare(MyIconButton inIconA, MyIconButton inIconB)
        {
            return (int)inIconA.GetEffect().GetItemType() - (int)inIconB.GetEffect().GetItemType();
        }

        /// <summary>
        /// バナナのスタートメニュー
        /// </summary>
        public StartMenuForm(GameDevice inDevice, ModuleBuilder inBuilder,
            ItemManager inItemManager, LogicItemSelectControl inSelecter) : base(inDevice.Graphics())
        {
            m_Builder = inBuilder;
            m_Device = inDevice;
            m_FormManager = inDevice.Form();
            m_Logic = inSelecter;
            m_ItemManager = inItemManager;

            // The list is created as a ListControl with SIZE 100 by 400. It is laid out in left
            // view mode with a (0,5) gap between entries.
            m_ItemList = new ListControl<MyIconButton>(inDevice.Graphics(), SIZE);
            m_ItemList.SetViewMode(ListViewMode.Left);
            m_ItemList.SetSpaceSize(DEFAULT_SPACE);
            Controls.Add(m_ItemList);

            m_ItemList.Clear();
            MyIconButton button;
            foreach (ItemObjectBase item in m_ItemManager.GetsValue())
            {
                // Only items that are both equipped and not passive get a button; all others are
                // left out of the menu.
                if (item.GetIsEquip() && !item.IsPassive())
                {
                    button = AddItem(item);
                    // This is a reference comparison with the current selection. If no listed item
                    // matches, no button is focused.
                    if (item == inSelecter.GetSelect())
                    {
                        SetFocus(button);
                    }
                }
            }

            m_OptionButton = new Button(inDevice.Graphics());
            m_OptionButton.SetPos(OPTION_POS);
            m_OptionButton.SetText("Option");
            m_OptionButton.GetLeftClickEvents().Add(OnOption);
            Controls.Add(m_OptionButton);

            m_GameEndButton = new Button(inDevice.Graphics());
            m_GameEndButton.SetPos(GAME_END_POS);
            m_GameEndButton.SetText("End");
            m_GameEndButton.GetLeftClickEvents().Add(OnGameEnd);
            Controls.Add(m_GameEndButton);
        }

        /// <summary>
        /// アイテムをリストに追加
        /// </summary>
        private MyIconButton AddItem(ItemObjectBase inItem)
        {
            DrawSprite sprite = m_Device.DB().CreateSprite(inItem.GetSpriteID());
            MyIconButton button = new MyIconButton(m_Device.Graphics(), m_Logic, sprite, inItem, inItem.GetCost());
            m_ItemList.Add(button);

            // The list is sorted again after every addition, so it stays in item-type order as
            // buttons are added. The returned button is the same instance wherever sorting places
            // it.
            m_ItemList.Sort(IsCompare);
            
            return button;
        }

        private void OnDispose(Form inControl, DialogResult inResult)
        {
        }
        //-------------------------------------------------------------------------
        /// <summary>
        /// ゲームオプションが押された
        /// </summary>
        //-------------------------------------------------------------------------
        public void OnOption(ControlBase inControl, ControlEvent inEvent)
        {
            OptionFormBase option = new GameOptionForm(m_Builder, m_Device);
            // The option form is shown through the shared FormManager while this menu stays open
            // underneath.
            m_FormManager.Show(option);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// ゲームタイトルに戻る
        /// </summary>
        //-------------------------------------------------------------------------
        public void OnGameEnd(ControlBase inControl, ControlEvent inEvent)
        {
            // The return-to-title confirmation is shown the same way, and this menu is not
            // disposed here.
            GotoTitleForm form = new GotoTitleForm(m_Device);
            m_FormManager.Show(form);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右クリック押された場合
        /// </summary>
        //-------------------------------------------------------------------------
        public void OnRightClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Closes the menu without touching the item selection.
            Dispose();
        }

        public override FloatRectangle GetRect()
        {
            // Hit testing uses the rectangle computed from the current controls, so the clickable
            // area follows the list and buttons rather than SIZE.
            return Controls.CalcHitRect();
        }
    }
}
