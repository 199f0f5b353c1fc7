/*
 * A ListView whose size is fixed once in the constructor instead of being set later.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 大きさを決めて作るListView
    /// </summary>
    public class ListControl<T> : ListView<T> where T : Control
    {
        public ListControl(GraphicsManager inGraphics, Vector2 inSize)
            : base(inGraphics)
        {
            SetSize(inSize);
        }
    }
}
