/*
 * A control that only shows its text and has focus turned off.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 文字列だけのコントロール。大きさは無く、クリックもフォーカスも受けない
    /// </summary>
    public class Label : Control
    {
        public Label(GraphicsManager inGraphics)
            : this(inGraphics, DEFAULT_FONT)
        {
        }

        public Label(GraphicsManager inGraphics, string inFont)
            : base(inGraphics, inFont)
        {
            SetFocusOK(false);
        }

        /// <summary>
        /// Returns inPos unchanged, so the text starts at the control's top-left corner whatever
        /// the text size is.
        /// </summary>
        protected override Vector2 GetTextPos(Vector2 inPos, Vector2 inTextSize)
        {
            return inPos;
        }
    }
}
