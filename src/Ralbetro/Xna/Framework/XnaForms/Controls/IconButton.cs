/*
 * A Button that its constructor sizes to the shared ICON_SIZE square, for buttons that hold a
 * single icon.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// アイコンの大きさのボタン
    /// </summary>
    public class IconButton : Button
    {
        /// <summary>
        /// アイコンの大きさ
        /// </summary>
        public static readonly Vector2 ICON_SIZE = new Vector2(30, 30);

        public IconButton(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetSize(ICON_SIZE);
        }
    }
}
