using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Game.Map.Forms;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Callabex.Tests
{
    /// <summary>
    /// Game start through the title, and the map's private parts the item and menu tests look at.
    /// </summary>
    public static class MapPlay
    {
        public static MapObject Start(GameHarness inHarness)
        {
            Click(inHarness, 410, 320);
            return ((GameManager)inHarness.Task()).GetThisMap();
        }

        /// <summary>
        /// Runs frames until the game has seen inDone (an xdotool event reaches SDL a little later,
        /// later still on a busy machine).
        /// </summary>
        private static void WaitFor(GameHarness inHarness, Func<bool> inDone)
        {
            for (int i = 0; i < 100 && inDone() == false; i++)
            {
                inHarness.Frames(1);
            }
            inHarness.Frames(1);
        }

        /// <summary>
        /// The program's newest window: the last test's may not be gone yet, and on a busy machine
        /// xdotool's search now and then finds nothing (search again).
        /// </summary>
        private static string Window()
        {
            string[] windows = new string[0];
            for (int i = 0; i < 50 && windows.Length == 0; i++)
            {
                windows = GameHarness.Xdo("search --pid " + Environment.ProcessId).Split((char)10, StringSplitOptions.RemoveEmptyEntries);
            }
            return windows.OrderBy(long.Parse).Last();
        }

        /// <summary>
        /// Presses and lets go of a key, each seen by the game in its own frame.
        /// </summary>
        public static void Key(GameHarness inHarness, Keys inKey)
        {
            string name = inKey == Keys.Space ? "space" : inKey.ToString().TrimStart('D').ToLower();
            GameHarness.Xdo("keydown --window " + Window() + " " + name);
            WaitFor(inHarness, () => Keyboard.GetState().IsKeyDown(inKey));
            GameHarness.Xdo("keyup --window " + Window() + " " + name);
            WaitFor(inHarness, () => Keyboard.GetState().IsKeyUp(inKey));
        }

        /// <summary>
        /// Clicks at a point of the window (inButton 1 left, 3 right), each step seen by the game
        /// (SDL gives the window the mouse focus, and so the pointer's place, on the press).
        /// </summary>
        public static void Click(GameHarness inHarness, int inX, int inY, int inButton = 1)
        {
            Func<MouseState, ButtonState> button = m => inButton == 1 ? m.LeftButton : m.RightButton;
            GameHarness.Xdo("mousemove --window " + Window() + " " + inX + " " + inY);
            GameHarness.Xdo("mousedown " + inButton);
            WaitFor(inHarness, () => button(Mouse.GetState()) == ButtonState.Pressed);
            GameHarness.Xdo("mouseup " + inButton);
            WaitFor(inHarness, () => button(Mouse.GetState()) == ButtonState.Released);
        }

        public static T Field<T>(object inObject, string inName)
        {
            for (Type t = inObject.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                {
                    return (T)f.GetValue(inObject);
                }
            }
            throw new MissingFieldException(inName);
        }

        public static SoldierManager Soldiers(MapObject inMap)
        {
            return Field<SoldierManager>(inMap, "m_Soldier");
        }

        public static SoldierObject Player(MapObject inMap)
        {
            return Soldiers(inMap).GetPlayer();
        }

        /// <summary>
        /// Slots 1, 2, 3 and A
        /// </summary>
        public static List<DesktopItemHaveControl> Slots(MapObject inMap)
        {
            return Field<List<DesktopItemHaveControl>>(inMap, "m_ItemHaves");
        }

        /// <summary>
        /// The topmost window of type T, or null
        /// </summary>
        public static T Window<T>(MapObject inMap) where T : Form
        {
            List<Form> forms = inMap.Device().Form().GetForms();
            return forms[forms.Count - 1] as T;
        }

        /// <summary>
        /// The control and all controls inside it
        /// </summary>
        public static List<Control> All(Control inControl)
        {
            List<Control> all = new List<Control>();
            typeof(Control).GetMethod("CollectAll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inControl, new object[] { all });
            return all;
        }

        public static string Text(Control inControl)
        {
            return Field<string>(inControl, "m_Text");
        }

        /// <summary>
        /// Clicks the middle of a control (inButton 1 left, 3 right) plus inOffset.
        /// </summary>
        public static void Click(GameHarness inHarness, Control inControl, int inButton = 1, Vector2 inOffset = default(Vector2))
        {
            Vector2 pos = (Vector2)typeof(Control).GetMethod("GetAbsolutePos", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inControl, null);
            pos += inControl.GetSize() / 2 + inOffset;
            Click(inHarness, (int)pos.X, (int)pos.Y, inButton);
        }
    }
}
