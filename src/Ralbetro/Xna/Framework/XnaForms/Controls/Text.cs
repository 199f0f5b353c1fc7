/*
 * Holds its own list of lines and draws as many as fit, keeping the last ones so that newly added
 * text stays visible.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 複数行の文字列 (行はこのクラスが持ち、Controlの文字列は使わない)。フォーカスは受けない。入りきらないときは後ろの行から入るだけ描く
    /// </summary>
    public class Text : Control
    {
        private static readonly Vector2 MARGIN = new Vector2(4, 2);
        private List<string> m_Lines = new List<string>();

        public Text(GraphicsManager inGraphics, string inFont, Vector2 inSize)
            : base(inGraphics, inFont)
        {
            SetSize(inSize);
            SetFocusOK(false);
        }

        /// <summary>
        /// 文字列を入れ替える ("\n"で改行)
        /// </summary>
        public override void SetText(string inText)
        {
            m_Lines.Clear();
            AddLines(inText);
        }

        public void SetText(string inText, Color inColor)
        {
            // Sets the colour field inherited from Control, then replaces the lines.
            m_TextColor = inColor;
            SetText(inText);
        }

        /// <summary>
        /// 行を後ろに足す ("\n"で改行)
        /// </summary>
        public void AddString(string inText)
        {
            AddLines(inText);
        }

        public void Clear()
        {
            m_Lines.Clear();
        }

        private void AddLines(string inText)
        {
            // Null or empty input adds nothing, so SetText("") just empties the list; "a\n" gives
            // two lines, "a" and an empty one.
            if (string.IsNullOrEmpty(inText) == false)
            {
                m_Lines.AddRange(inText.Split('\n'));
            }
        }

        protected override void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
        {
            base.DrawSelf(outDraws, inPos);
            // Line height is taken from the rendered height of "|".
            float lineHeight = CreateString("|").GetSize().Y;
            // Example: a height of 100 and a line height of 16 give (100 - 4) / 16 = 6 lines; at
            // least one line is drawn even when the box is smaller.
            int count = System.Math.Max(1, (int)((GetSize().Y - MARGIN.Y * 2) / lineHeight));
            int first = System.Math.Max(0, m_Lines.Count - count);
            for (int i = first; i < m_Lines.Count; i++)
            {
                DrawString line = CreateString(m_Lines[i]);
                line.SetPos(inPos + MARGIN + new Vector2(0, lineHeight * (i - first)));
                outDraws.Add(line);
            }
        }
    }
}
