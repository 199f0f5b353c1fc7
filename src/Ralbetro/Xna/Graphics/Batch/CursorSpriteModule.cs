/*
 * Batch step that draws only the mouse cursor by running its own empty batch that holds the mouse.
 * It ignores the batch it is given.
 */
using System;
using Ralbetro.Xna.Mouses;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// マウスカーソルを描く
    /// </summary>
    public class CursorSpriteModule : ModuleBase
    {
        private GraphicsBatchBase m_Cursor;

        public CursorSpriteModule(GraphicsManager inGraphics, MouseManager inMouse)
        {
            // 描画物を持たずカーソルだけを描くバッチ
            m_Cursor = new GraphicsBatchBase(inMouse);
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            // This runs a full sprite Begin and End of its own, so it must not be reached while
            // another step has the sprite batch open.
            m_Cursor.Action(inGraphics, inTime);
        }
    }
}
