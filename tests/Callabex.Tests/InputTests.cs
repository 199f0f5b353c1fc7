/*
 * Checks the input wrappers' edge detection: a click is true only on the frame a button goes down,
 * while "down" stays true as long as it is held. It also checks pad stick and trigger reading, and
 * that SystemManagerBase.Action updates the managers added to the core. States are built by hand
 * and passed to Update, so no device or window is involved.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;
using Xunit;

namespace Callabex.Tests
{
    public class InputTests
    {
        private static MouseState Mouse(ButtonState inLeft, ButtonState inRight)
        {
            // The cursor is at (10, 20) with scroll 0, and only the left and right buttons are set
            // from the arguments.
            return new MouseState(10, 20, 0, inLeft, ButtonState.Released, inRight, ButtonState.Released, ButtonState.Released);
        }

        [Fact]
        public void KeyIsClickOnlyOnTheFrameItGoesDown()
        {
            var key = new KeyboardManager(new TestCore());
            key.Update(new KeyboardState(Keys.Space));
            Assert.True(key.IsClick(Keys.Space));
            // The same pressed state a second time is a hold, not a new click.
            key.Update(new KeyboardState(Keys.Space));
            Assert.False(key.IsClick(Keys.Space));
            Assert.True(key.IsDown(Keys.Space));
        }

        [Fact]
        public void MouseLeftClickOnlyOnTheFrameItGoesDown()
        {
            var mouse = new MouseManager(new TestCore());
            mouse.Update(Mouse(ButtonState.Pressed, ButtonState.Released));
            Assert.True(mouse.IsLeftClick());
            mouse.Update(Mouse(ButtonState.Pressed, ButtonState.Released));
            Assert.False(mouse.IsLeftClick());
            Assert.True(mouse.IsLeftDown());
            Assert.Equal(new Vector2(10, 20), mouse.GetPos());
        }

        [Fact]
        public void PadButtonClickAndStick()
        {
            var pad = new XInput();
            // The left stick is at (0.5, -1), and only X and A are held.
            var state = new GamePadState(new GamePadThumbSticks(new Vector2(0.5f, -1), Vector2.Zero),
                new GamePadTriggers(), new GamePadButtons(Buttons.X | Buttons.A), new GamePadDPad());
            pad.Update(state);
            Assert.True(pad.IsClick(XButton.X));
            // With only X and A held, Batu reads down and Circle does not.
            Assert.True(pad.IsDown(XButton.Batu));
            Assert.False(pad.IsDown(XButton.Circle));
            Assert.Equal(new Vector2(0.5f, -1), pad.GetPos(XDir.Left));
            pad.Update(state);
            Assert.False(pad.IsClick(XButton.X));
        }

        [Fact]
        public void PadRightTriggerClicksWhenPulledPastHalf()
        {
            var pad = new XInput();
            // The right trigger at 0.4 does not count as down; pulled fully on the next update, it
            // counts as a click.
            pad.Update(new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(0, 0.4f), new GamePadButtons(0), new GamePadDPad()));
            Assert.False(pad.IsDown(XButton.TRIGGER_RIGHT));
            pad.Update(new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(0, 1), new GamePadButtons(0), new GamePadDPad()));
            Assert.True(pad.IsClick(XButton.TRIGGER_RIGHT));
        }

        /// <summary>
        /// Counts how often the core polls it.
        /// </summary>
        private class CountManager : IXnaManager
        {
            public int Updates;
            public void LoadContents() { }
            public void Update() { Updates++; }
        }

        /// <summary>
        /// The smallest concrete SystemManagerBase: Draw and Dispose do nothing.
        /// </summary>
        private class EmptySystem : SystemManagerBase
        {
            public EmptySystem(XnaCore inCore) : base(inCore) { }
            public override void Draw(TimeSpan inTime, KeyboardManager inKey, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSound, XInputManager inXInput) { }
            public override void Dispose() { }
        }

        [Fact]
        public void ActionPollsTheCoresManagersOncePerFrame()
        {
            var core = new TestCore();
            var manager = new CountManager();
            core.AddManager(manager);
            var system = new EmptySystem(core);
            // Null is passed for every input, graphics and sound manager. Exactly one Update must
            // follow a single Action.
            system.Action(TimeSpan.Zero, null, null, null, null, null);
            Assert.Equal(1, manager.Updates);
        }
    }
}
