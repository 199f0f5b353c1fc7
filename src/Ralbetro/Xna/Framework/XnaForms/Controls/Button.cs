/*
 * A clickable control with a default 140×26 size, a filled rect, an edge and centred text. Child
 * controls are excluded from hit tests, so clicks land on the button itself.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// ボタン: 矩形と枠の中央に文字列。子コントロールは飾りで、クリックはボタンが受ける
    /// </summary>
    public class Button : Control
    {
        private static readonly Vector2 DEFAULT_SIZE = new Vector2(140, 26);

        public Button(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetSize(DEFAULT_SIZE);
            SetHasRect(true);
            SetHasEdge(true);
        }

        protected override bool IsHitChildren()
        {
            return false;
        }

        protected override Vector2 GetTextPos(Vector2 inPos, Vector2 inTextSize)
        {
            // A 140×26 button with 60×16 text places the text at (40, 5) from its corner.
            return inPos + (GetSize() - inTextSize) / 2;
        }
    }
}
