/*
 * A sprite whose texture is loaded by asset key in the constructor and first sized to match that
 * texture. The key is kept so DrawBillboardBase can build a board vertex buffer from the same
 * texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Model2Ds.Sprite
{
    /// <summary>
    /// アセットキーのテクスチャを描くスプライト。大きさは初めテクスチャの大きさ
    /// </summary>
    public class DrawSprite : DrawSpriteBase
    {
        private string m_TextureFile;

        public DrawSprite(GraphicsManager inGraphics, string inTextureFile)
        {
            m_TextureFile = inTextureFile;
            m_Texture = inGraphics.Load<Texture2D>(inTextureFile);
            m_Size = new Vector2(m_Texture.Width, m_Texture.Height);
        }

        /// <summary>
        /// テクスチャのアセットキー
        /// </summary>
        public string GetTextureFile()
        {
            return m_TextureFile;
        }
    }
}
