/*
 * Builds a shop window with a list control of buy rows and an Exit button that disposes the form.
 * Subclasses supply the rows through CreateItems. AllValidCheck creates and adds them on its first
 * call, and on every call refreshes each row's button. A row's buy click checks again that it is
 * on sale and affordable, subtracts the cost through SetGold, runs OnBuy, then calls AllValidCheck
 * on the owning form so that all rows reflect the new gold. Rows are added only inside
 * AllValidCheck, so the list stays empty until it is first called.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Forms.Common.Shop
{
    /// <summary>
    /// 売り買いの行を縦に並べたフォーム。行はCreateItemsで作り、AllValidCheckで並べて買えるかを調べる
    /// </summary>
    public abstract class BuySellCommonForm : Form
    {
        private static readonly Vector2 LIST_POS = new Vector2(10, 10);
        private static readonly Vector2 LIST_SIZE = new Vector2(580, 330);
        private static readonly Vector2 SPACE_SIZE = new Vector2(5, 5);
        private static readonly Vector2 EXIT_POS = new Vector2(450, 350);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(600, 390);

        private ListView<ItemBase> m_Items;
        /// <summary>
        /// Stays null until the first AllValidCheck; that null is the only signal that makes the
        /// rows get created and added exactly once.
        /// </summary>
        private List<ItemBase> m_ItemList;

        public BuySellCommonForm(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            m_Items = new ListControl<ItemBase>(inGraphics, LIST_SIZE);
            m_Items.SetPos(LIST_POS);
            m_Items.SetSpaceSize(SPACE_SIZE);
            m_Items.SetHasRect(false);
            AddControl(m_Items);

            Button exit = new Button(inGraphics);
            exit.SetText("Exit");
            exit.SetPos(EXIT_POS);
            exit.GetLeftClickEvents().Add(OnExitClick);
            AddControl(exit);
            SetSize(WINDOW_SIZE);
        }

        /// <summary>
        /// 並べる行を作る
        /// </summary>
        protected abstract List<ItemBase> CreateItems();

        /// <summary>
        /// 初めの一度は行を作って並べる。どの行も、買えるときだけ買うボタンを出す
        /// </summary>
        protected void AllValidCheck()
        {
            if (m_ItemList == null)
            {
                m_ItemList = CreateItems();
                foreach (ItemBase item in m_ItemList)
                {
                    m_Items.Add(item);
                }
            }
            // Runs on every call, the first included, so freshly added rows also get their text
            // and visibility set.
            foreach (ItemBase item in m_ItemList)
            {
                item.ValidCheck();
            }
        }

        private void OnExitClick(Control inControl, ControlEvent inEvent)
        {
            // Exit only disposes the form; rows are not refreshed first.
            Dispose();
        }

        /// <summary>
        /// 売り買いの行一つ: 値段と買うボタン。買うと所持金から値段を引いてOnBuy
        /// </summary>
        protected abstract class ItemBase : GroupControl
        {
            private static readonly Vector2 ITEM_SIZE = new Vector2(570, 60);
            private static readonly Vector2 BUY_POS = new Vector2(420, 5);
            /// <summary>
            /// Compared with GetGold on every check and subtracted from it on a buy.
            /// </summary>
            private int m_Cost;
            /// <summary>
            /// Defaults to false, so a new row shows no buy button until SetIsBuy(true) is called
            /// and a later ValidCheck runs.
            /// </summary>
            private bool m_IsBuy;
            private Button m_BuyButton;

            public ItemBase(GraphicsManager inGraphics, int inCost)
                : base(inGraphics)
            {
                m_Cost = inCost;
                SetSize(ITEM_SIZE);
                m_BuyButton = new Button(inGraphics);
                m_BuyButton.SetPos(BUY_POS);
                m_BuyButton.GetLeftClickEvents().Add(OnBuyClick);
                AddControl(m_BuyButton);
            }

            /// <summary>
            /// Changing the cost does not touch the button; its visibility follows the new cost
            /// only at the next ValidCheck.
            /// </summary>
            public virtual void SetCost(int inCost)
            {
                m_Cost = inCost;
            }

            /// <summary>
            /// 売りに出すか (出さない行は買えない)
            /// </summary>
            public void SetIsBuy(bool inIsBuy)
            {
                m_IsBuy = inIsBuy;
            }

            /// <summary>
            /// 売りに出していて、所持金が値段以上なら買うボタンを出す
            /// </summary>
            internal void ValidCheck()
            {
                // Text comes from the subclass on every check, so it can change with the row's
                // state.
                m_BuyButton.SetText(GetSignedText());
                m_BuyButton.SetVisiable(IsValid());
            }

            private bool IsValid()
            {
                // The comparison is inclusive: with 100 gold, a cost of 100 is buyable and a cost
                // of 101 hides the button.
                return m_IsBuy && GetGold() >= m_Cost;
            }

            private void OnBuyClick(Control inControl, ControlEvent inEvent)
            {
                // Checked again at click time, so a click does nothing unless the row is still on
                // sale and affordable at that moment.
                if (IsValid() == false)
                {
                    return;
                }
                // Gold is lowered before OnBuy runs, so OnBuy already sees the reduced amount
                // through GetGold. The owning form's AllValidCheck then runs last, after both
                // steps.
                SetGold(GetGold() - m_Cost);
                OnBuy();
                ((BuySellCommonForm)inEvent.Form()).AllValidCheck();
            }

            /// <summary>
            /// 買ったとき
            /// </summary>
            protected abstract void OnBuy();

            /// <summary>
            /// 買うボタンの文字
            /// </summary>
            protected abstract string GetSignedText();

            /// <summary>
            /// The row stores no gold itself; IsValid and OnBuyClick read and write it only through
            /// these two members.
            /// </summary>
            protected abstract int GetGold();

            protected abstract void SetGold(int inGold);
        }
    }
}
