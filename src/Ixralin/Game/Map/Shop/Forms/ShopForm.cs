/*
 * Shop menu window with Buy, Set and Exit buttons at fixed positions. Buy opens a BuyForm over the
 * shop's items, Set opens a SetForm for the item manager, and Exit disposes this form. The
 * constructor keeps the device, item manager and item sequence so the click handlers can pass them
 * on.
 */
using System.Collections.Generic;
using Ixralin.Game.Map.Item;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Input;
using Ralbetro.Xna.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;

namespace Ixralin.Game.Map.Shop.Forms
{
    public class ShopForm:Form
    {
        private static readonly Vector2 BUY_POS = new Vector2(20, 20);
        private static readonly Vector2 SET_POS = new Vector2(20, 60);
        private static readonly Vector2 OK_POS = new Vector2(20, 100);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(150, 150);
        private static readonly Vector2 WINDOW_POS = new Vector2(120, 120);
        private const string FONT = "Font/Middle";
        private Button m_ExitButton;
        private Button m_BuyLabel;
        private Button m_SetLabel;
        /// <summary>
        /// The sequence is stored as given, not copied, and passed to every new BuyForm.
        /// </summary>
        private IEnumerable<ShopItem> m_Items;
        private ItemManager m_ItemMr;
        private GameDevice m_Init;
        public ShopForm(GameDevice init, ItemManager itemMr,IEnumerable<ShopItem> inItems) :
            base(init.Graphics())
        {
            m_ItemMr = itemMr;
            m_Items = inItems;
            m_Init = init;
            m_BuyLabel = new Button(init.Graphics());
            m_BuyLabel.SetPos(BUY_POS);
            m_BuyLabel.SetText("Buy");
            // Each button is wired to its handler and added to Controls before the window size and
            // position are set.
            m_BuyLabel.GetLeftClickEvents().Add(OnBuyClick);
            Controls.Add(m_BuyLabel);
            m_SetLabel = new Button(init.Graphics());
            m_SetLabel.SetPos(SET_POS);
            m_SetLabel.SetText("Set");
            m_SetLabel.GetLeftClickEvents().Add(OnSetClick);
            Controls.Add(m_SetLabel);
            m_ExitButton = new Button(init.Graphics());
            m_ExitButton.SetPos(OK_POS);
            m_ExitButton.SetText("Exit");
            m_ExitButton.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(m_ExitButton);
            

            SetSize(WINDOW_SIZE);
            SetPos(WINDOW_POS);
        }

        protected void OnSetClick(ControlBase inControl, ControlEvent inEvent)
        {
            // A new form is created on every click, so each opening starts from a fresh object.
            SetForm setForm = new SetForm(m_Init, m_ItemMr);
            setForm.ShowDialog();
        }

        protected void OnBuyClick(ControlBase inControl, ControlEvent inEvent)
        {
            BuyForm buy = new BuyForm(m_Init,m_ItemMr,m_Items);
            buy.ShowDialog();
        }

        protected void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Exit disposes this form rather than hiding it.
            Dispose();
        }
    }
}
