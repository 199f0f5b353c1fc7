/*
 * Keeps the map width and height given at construction. Neither can be changed afterward.
 */
namespace Ralbetro.Xna.Graphics.MapCreator
{
    /// <summary>
    /// 地図を描き込む先 (代役: 大きさを持つだけで、描き込み先のテクスチャは作らない)
    /// </summary>
    public class RenderMapCreator
    {
        private int m_Width;
        private int m_Height;

        public RenderMapCreator(GraphicsManager inGraphics, int inWidth, int inHeight)
        {
            m_Width = inWidth;
            m_Height = inHeight;
        }
    }
}
