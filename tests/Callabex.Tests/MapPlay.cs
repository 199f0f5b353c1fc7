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
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Callabex.Tests
{
    /// <summary>
    /// Game start through the title, and the map's private parts the item and menu tests look at.
    /// </summary>
    public static class MapPlay
    {
        public static MapObject Start(GameHarness inHarness)
        {
            inHarness.Click(410, 320);
            return ((GameManager)inHarness.Task()).GetThisMap();
        }

        public static SoldierManager Soldiers(MapObject inMap)
        {
            return GameHarness.Field<SoldierManager>(inMap, "m_Soldier");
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
            return GameHarness.Field<List<DesktopItemHaveControl>>(inMap, "m_ItemHaves");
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

        /// <summary>
        /// この1フレームで描かれる文字列
        /// </summary>
        public static List<string> Texts(MapObject inMap)
        {
            return inMap.Device().Batch().GetDraw2Ds().OfType<DrawString>().Select(d => GameHarness.Field<string>(d, "m_Text")).ToList();
        }

        public static string Text(Control inControl)
        {
            return GameHarness.Field<string>(inControl, "m_Text");
        }

        /// <summary>
        /// Clicks the middle of a control (inButton 1 left, 3 right) plus inOffset.
        /// </summary>
        public static void Click(GameHarness inHarness, Control inControl, int inButton = 1, Vector2 inOffset = default(Vector2))
        {
            Vector2 pos = (Vector2)typeof(Control).GetMethod("GetAbsolutePos", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inControl, null);
            pos += inControl.GetSize() / 2 + inOffset;
            inHarness.Click((int)pos.X, (int)pos.Y, inButton);
        }
    }
}
