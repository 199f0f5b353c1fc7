/*
 * Tests the form system frame by frame. Each Frame feeds a made-up mouse and keyboard state to the
 * managers and runs one 16 ms form update; Click is a pressed frame followed by a released one. A
 * desktop form is shown in the constructor, and windows shown above it take its input. The tests
 * cover click routing and focus, right clicks, windows and child windows, dispose results, check
 * boxes, radio buttons, keyboard focus moves, update and leave events, and a shop whose buying is
 * limited by gold.
 */
using System;
using System.Collections.Generic;
using Callabex.Game.Map.Forms.Common.Shop;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Xunit;

namespace Callabex.Tests
{
    public class FormsTests
    {
        private TestCore m_Core = new TestCore();
        private MouseManager m_Mouse;
        private KeyboardManager m_Key;
        private FormManager m_Forms;
        private Form m_Desktop = new Form(null);

        public FormsTests()
        {
            m_Mouse = new MouseManager(m_Core);
            m_Key = new KeyboardManager(m_Core);
            m_Forms = new FormManager(null, m_Mouse, m_Key, new XInputManager(m_Core));
            m_Forms.ShowDesktopForm(m_Desktop);
        }

        private void Frame(int inX, int inY, bool inLeft = false, bool inRight = false, params Keys[] inKeys)
        {
            ButtonState left = inLeft ? ButtonState.Pressed : ButtonState.Released;
            ButtonState right = inRight ? ButtonState.Pressed : ButtonState.Released;
            // MouseState arguments are x, y, wheel, then the left, middle and right buttons and
            // two extra buttons.
            m_Mouse.Update(new MouseState(inX, inY, 0, left, ButtonState.Released, right, ButtonState.Released, ButtonState.Released));
            m_Key.Update(new KeyboardState(inKeys));
            m_Forms.Action(TimeSpan.FromMilliseconds(16));
        }

        private void Click(int inX, int inY)
        {
            // The press frame gives the click edge; the release frame means the next Click starts
            // a new one.
            Frame(inX, inY, true);
            Frame(inX, inY);
        }

        private Button AddButton(Form inForm, Vector2 inPos, List<string> outLog, string inName)
        {
            Button button = new Button(null);
            button.SetPos(inPos);
            button.GetLeftClickEvents().Add((c, e) => outLog.Add(inName));
            inForm.AddControl(button);
            return button;
        }

        private Form ShowWindow()
        {
            Form window = new Form(null);
            window.SetPos(new Vector2(300, 300));
            window.SetSize(new Vector2(200, 200));
            m_Forms.Show(window);
            return window;
        }

        [Fact]
        public void ClickFiresTheButtonOnceAndFocusesIt()
        {
            var log = new List<string>();
            Button button = AddButton(m_Desktop, new Vector2(10, 10), log, "a");
            // Holding the button into a second frame fires nothing more, because a click needs the
            // button to have been released in the previous frame.
            Frame(20, 20, true);
            Frame(20, 20, true);
            Assert.Equal(new[] { "a" }, log);
            Assert.Same(button, m_Desktop.GetFocus());
            // A click at (500, 500) is outside the button and adds nothing to the log.
            Click(500, 500);
            Assert.Single(log);
        }

        [Fact]
        public void ClickGoesToTheTopmostVisibleControl()
        {
            var log = new List<string>();
            AddButton(m_Desktop, new Vector2(10, 10), log, "under");
            Button over = AddButton(m_Desktop, new Vector2(15, 15), log, "over");
            // Both buttons cover (20, 20). The one added later is on top and takes the click; once
            // it is hidden, the click falls to the one below.
            Click(20, 20);
            over.SetVisiable(false);
            Click(20, 20);
            Assert.Equal(new[] { "over", "under" }, log);
        }

        [Fact]
        public void RightClickFiresRightClickEvents()
        {
            var log = new List<string>();
            Button button = AddButton(m_Desktop, new Vector2(10, 10), log, "left");
            button.GetRightClickEvents().Add((c, e) => log.Add("right"));
            // A right press alone fires the right-click handlers and not the left ones.
            Frame(20, 20, false, true);
            Assert.Equal(new[] { "right" }, log);
        }

        [Fact]
        public void WindowTakesTheInputFromTheDesktopUntilDisposed()
        {
            var log = new List<string>();
            AddButton(m_Desktop, new Vector2(10, 10), log, "desktop");
            m_Desktop.GetKeyboardEvents().Add((c, e) => { if (e.Keyboard().IsClick(Keys.Space)) log.Add("space"); });
            Form window = ShowWindow();
            AddButton(window, new Vector2(10, 10), log, "window");
            // While the window is shown, the desktop's button and Space handler get nothing. The
            // click at (320, 320) reaches the window's button, placed at the window's (300, 300)
            // plus its own (10, 10).
            Click(20, 20);
            Frame(0, 0, false, false, Keys.Space);
            Click(320, 320);
            Assert.Equal(new[] { "window" }, log);
            Assert.True(m_Forms.IsShowWindowed());

            window.Dispose();
            // One frame after Dispose, the manager no longer reports a window and the desktop
            // takes clicks again.
            Frame(0, 0);
            Assert.False(m_Forms.IsShowWindowed());
            Click(20, 20);
            Assert.Equal(new[] { "window", "desktop" }, log);
        }

        [Fact]
        public void ClickEventSaysWhichFormToShowAChildWindowFrom()
        {
            Form window = ShowWindow();
            Form child = new Form(null);
            child.SetPos(new Vector2(0, 0));
            child.SetSize(new Vector2(50, 50));
            var log = new List<string>();
            AddButton(child, new Vector2(0, 0), log, "child");
            Button open = AddButton(window, new Vector2(10, 10), log, "open");
            // The handler shows the child from the form the event names. The child's button at (0,
            // 0) then takes the click at (5, 5) above the window.
            open.GetLeftClickEvents().Add((c, e) => e.Form().Show(child));
            Click(320, 320);
            Click(5, 5);
            Assert.Equal(new[] { "open", "child" }, log);
        }

        [Fact]
        public void DisposeHandlersGetTheResultSetBeforeDispose()
        {
            Form window = ShowWindow();
            var results = new List<FormDialogResult>();
            window.AddDisposeEvent((f, r) => results.Add(r));
            window.SetDisposeEvent(FormDialogResult.CANCEL);
            window.Dispose();
            // The second Dispose adds nothing: the handler runs once, with the result set before
            // the first Dispose.
            window.Dispose();
            Assert.Equal(new[] { FormDialogResult.CANCEL }, results);
        }

        [Fact]
        public void CheckBoxTogglesOnClickAndTellsTheChange()
        {
            CheckBox box = new CheckBox(null);
            box.SetPos(new Vector2(10, 10));
            int changes = 0;
            box.GetSelectChangeEvents().Add((c, e) => changes++);
            m_Desktop.AddControl(box);
            Click(15, 15);
            Assert.True(box.GetCheck());
            Click(15, 15);
            Assert.False(box.GetCheck());
            // Each click flips the check and raises one change event.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void RadioButtonsSelectTheClickedItem()
        {
            RadioButtons radio = new RadioButtons(null);
            radio.SetPos(new Vector2(100, 100));
            radio.AddString("a", new Vector2(0, 0));
            radio.AddString("b", new Vector2(0, 40));
            int changes = 0;
            radio.GetSelectChangeEvents().Add((c, e) => changes++);
            m_Desktop.AddControl(radio);
            // Item b sits at (0, 40) from the control's (100, 100), so (105, 145) hits it;
            // clicking the selected item again is not a change.
            Click(105, 145);
            Assert.Equal(1, radio.GetSelectIndex());
            Click(105, 145);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void LogicModeTabMovesFocusAndEnterClicksIt()
        {
            var log = new List<string>();
            AddButton(m_Desktop, new Vector2(0, 0), log, "a");
            Button b = AddButton(m_Desktop, new Vector2(0, 40), log, "b");
            m_Forms.SetLogicMode(true);
            // The mouse is parked away from the buttons. The empty frame between the Tabs makes
            // the second Tab a fresh press; two Tabs move the focus to b, and Enter clicks it.
            Frame(500, 500, false, false, Keys.Tab);
            Frame(500, 500);
            Frame(500, 500, false, false, Keys.Tab);
            Frame(500, 500, false, false, Keys.Enter);
            Assert.Same(b, m_Desktop.GetFocus());
            Assert.Equal(new[] { "b" }, log);
        }

        [Fact]
        public void UpdateEventsReachHiddenControlsAndLeaveFiresWhenTheMouseGoesOut()
        {
            var log = new List<string>();
            Button button = AddButton(m_Desktop, new Vector2(10, 10), log, "click");
            button.GetLeaveEvents().Add((c, e) => log.Add("leave"));
            Label hidden = new Label(null);
            hidden.SetVisiable(false);
            hidden.GetUpdateEvents().Add((c, e) => log.Add("update " + e.GetTime().TotalMilliseconds));
            m_Desktop.AddControl(hidden);
            Frame(20, 20);
            Frame(500, 500);
            // The hidden label is still updated every frame with the 16 ms frame time. Moving from
            // (20, 20) to (500, 500) leaves the button and fires leave once.
            Assert.Equal(new[] { "update 16", "update 16", "leave" }, log);
        }

        /// <summary>
        /// A minimal shop: one buying row priced 60 that spends the form's own gold counter.
        /// </summary>
        private class Shop : BuySellCommonForm
        {
            public int Gold = 100;
            public int Bought;

            public Shop() : base(null)
            {
                SetPos(Vector2.Zero);
                AllValidCheck();
            }

            protected override List<ItemBase> CreateItems()
            {
                return new List<ItemBase> { new Row(this) };
            }

            private class Row : ItemBase
            {
                private Shop m_Shop;

                public Row(Shop inShop) : base(null, 60)
                {
                    m_Shop = inShop;
                    SetIsBuy(true);
                }

                protected override void OnBuy() { m_Shop.Bought++; }
                protected override string GetSignedText() { return "Buy"; }
                protected override int GetGold() { return m_Shop.Gold; }
                protected override void SetGold(int inGold) { m_Shop.Gold = inGold; }
            }
        }

        [Fact]
        public void ShopBuysOnlyWhatTheGoldCovers()
        {
            Shop shop = new Shop();
            m_Forms.Show(shop);
            // The same point is clicked twice. The first buy takes 100 down to 40; the second is
            // refused because 40 does not cover 60.
            Click(440, 20);
            Click(440, 20);
            Assert.Equal(40, shop.Gold);
            Assert.Equal(1, shop.Bought);
        }
    }
}
