using System;
using System.Collections.Generic;
using System.Reflection;
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Game.Map.Forms;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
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
            inHarness.Click(410, 320);
            return ((GameManager)inHarness.Task()).GetThisMap();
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
            if (inButton == 1)
            {
                inHarness.Click((int)pos.X, (int)pos.Y);
                return;
            }
            string window = GameHarness.Xdo("search --pid " + Environment.ProcessId).Trim().Split((char)10)[0];
            GameHarness.Xdo("mousemove --window " + window + " " + (int)pos.X + " " + (int)pos.Y);
            inHarness.Frames(2);
            GameHarness.Xdo("mousedown " + inButton);
            inHarness.Frames(2);
            GameHarness.Xdo("mouseup " + inButton);
            inHarness.Frames(2);
        }
    }
}
