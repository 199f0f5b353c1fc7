/*
 * Holds the player's gold count and draws it each frame at fixed screen positions, as a shadowed
 * number followed by a "G" unit label. AddGenki keeps the count within 0 to 9999, and IsEmpty
 * reports a count of zero.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Genki
{
    public class GoldManager : GameTaskObject
    {
        private static readonly Vector2 NUMBER_POS = new Vector2(700.0f, 10.0f);
        private static readonly Vector2 UNIT_POS = new Vector2(765.0f, 28.0f);
        private static Color FRONT_COLOR = Color.Gold;
        private static Color BACK_COLOR = Color.Gray;
        const string NUMBER_FONT = "Font/Big";
        const string UNIT_FONT = "Font/MiddleItalic";
        /// <summary>
        /// Upper bound for the count; four digits fit the "###0" format used when drawing.
        /// </summary>
        const int MAX = 9999;
        int m_ThisGenki;
        DrawShadowString m_NumberString;
        DrawShadowString m_UnitString;
        public GoldManager(GameDevice inInit)
            :base(inInit,30)
        {
            m_NumberString = new DrawShadowString(inInit.Graphics(), NUMBER_FONT);
            m_NumberString.SetPos(NUMBER_POS);
            m_NumberString.SetColor(FRONT_COLOR);
            m_NumberString.SetBackColor(BACK_COLOR);
            m_UnitString = new DrawShadowString(inInit.Graphics(), UNIT_FONT);
            m_UnitString.SetColor(FRONT_COLOR);
            m_UnitString.SetBackColor(BACK_COLOR);

            // Starting amount for a new manager.
            m_ThisGenki = 100;
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // "###0" always prints at least one digit, so zero shows as "0" rather than an empty
            // string.
            m_NumberString.SetText(m_ThisGenki.ToString("###0"));
            m_UnitString.SetText("G");
            m_UnitString.SetPos(UNIT_POS);

            // Both strings are queued on the frame's batch on every run, so the display follows
            // the count with no separate refresh step.
            inLap.Batch().Add(m_NumberString);
            inLap.Batch().Add(m_UnitString);
        }

        public void AddGenki(int inAdd)
        {
            // Negative values subtract, and the result is clamped to 0..MAX. For example, 100 +
            // (-150) = -50 becomes 0, and 9990 + 20 = 10010 becomes 9999.
            m_ThisGenki += inAdd;
            m_ThisGenki = Math.Min(m_ThisGenki , MAX);
            m_ThisGenki = Math.Max(m_ThisGenki, 0);
        }

        public bool IsEmpty()
        {
            return m_ThisGenki == 0;
        }

        public int GetGenki()
        {
            return m_ThisGenki;
        }

    }
}
