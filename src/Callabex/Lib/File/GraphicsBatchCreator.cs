/*
 * Creates a new GraphicsBatchBase from the mouse manager on each call, so every caller gets a
 * separate batch.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Mouses;

namespace Callabex.Lib.File
{
    /// <summary>
    /// タイトル用の描画バッチを作る
    /// </summary>
    public class GraphicsBatchCreator
    {
        /// <summary>
        /// 2D描画物を足した順に描き、最後にマウスカーソルを描くバッチ
        /// </summary>
        public GraphicsBatchBase Create(GraphicsManager inGraphics, MouseManager inMouse)
        {
            return new GraphicsBatchBase(inMouse);
        }
    }
}
