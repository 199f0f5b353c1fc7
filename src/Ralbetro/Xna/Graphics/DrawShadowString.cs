/*
 * Extends the base text item so its Draw paints a second, offset copy in another color before the
 * main text, reusing the base's position, color and DrawText.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// 影付き文字列: 影色で右下にずらして描いてから、文字色で描く
    /// </summary>
    public class DrawShadowString : DrawString
    {
        private static readonly Vector2 SHADOW_OFFSET = new Vector2(2, 2);
        private Color m_BackColor = Color.Black;

        public DrawShadowString(GraphicsManager inGraphics, string inFontKey)
            : base(inGraphics, inFontKey)
        {
        }

        /// <summary>
        /// 影の色
        /// </summary>
        public void SetBackColor(Color inColor)
        {
            m_BackColor = inColor;
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            // The shadow comes first so the main text covers it, since the sprite batch draws in
            // call order. For example, text at (100, 50) puts the shadow at (102, 52).
            DrawText(inGraphics, m_Pos + SHADOW_OFFSET, m_BackColor);
            DrawText(inGraphics, m_Pos, m_Color);
        }
    }
}
