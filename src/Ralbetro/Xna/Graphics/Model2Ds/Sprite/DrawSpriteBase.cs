/*
 * Base for 2D sprites that stretch a texture, or a source rectangle of it, to the component's
 * position and size. When no texture is set, it falls back to the graphics manager's white
 * texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Model2Ds.Sprite
{
    /// <summary>
    /// テクスチャ(またはその一部)を位置と大きさに合わせて描く。テクスチャが無いときは白
    /// </summary>
    public abstract class DrawSpriteBase : Draw2DBase
    {
        protected Texture2D m_Texture;
        protected Rectangle? m_TextureRect;

        /// <summary>
        /// テクスチャの描く部分。大きさもその大きさにする
        /// </summary>
        public void SetTextureRect(Rectangle inRect)
        {
            // Setting the source also resets the size to that rectangle, so call SetSize
            // afterwards to stretch it.
            m_TextureRect = inRect;
            m_Size = new Vector2(inRect.Width, inRect.Height);
        }

        /// <summary>
        /// テクスチャの描く部分 (未設定なら全体)
        /// </summary>
        public Rectangle GetTextureRect()
        {
            if (m_TextureRect != null)
            {
                return (Rectangle)m_TextureRect;
            }
            return m_Texture != null ? m_Texture.Bounds : Rectangle.Empty;
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            Texture2D texture = m_Texture ?? inGraphics.GetWhiteTexture();
            Rectangle source = m_TextureRect ?? texture.Bounds;
            // The scale is the target size divided by the source size: a 64x32 size on a 32x32
            // source draws at 2 by 1.
            Vector2 scale = m_Size / new Vector2(source.Width, source.Height);
            inGraphics.GetSpriteBatch().Draw(texture, m_Pos, source, m_Color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
}
