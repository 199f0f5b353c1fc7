/*
 * Lays out numbered texture tiles, named by the key followed by an index, row by row from the top
 * left until they cover a rectangular area. Callers set the tile size, area size, origin and first
 * index, then Create builds one DrawSprite per tile. Nothing is cached, so each call loads and
 * positions a fresh list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model2Ds.Sprite
{
    /// <summary>
    /// 大きな絵を分けたテクスチャ (キー1, キー2, ...) を、左上から行ごとに並べて領域を埋める
    /// </summary>
    public class ArraySpriteCreator
    {
        private GraphicsManager m_Graphics;
        private string m_Key;
        private Vector2 m_TextureSize;
        private Vector2 m_BigSize;
        private Vector2 m_Pos;
        private int m_StartIndex;

        /// <summary>
        /// 領域は初め画面全体
        /// </summary>
        public ArraySpriteCreator(GraphicsManager inGraphics, string inKey)
        {
            m_Graphics = inGraphics;
            m_Key = inKey;
            m_BigSize = inGraphics.GetSize();
            // Until SetTextureSize is called, a tile is as big as the whole area, so Create yields
            // a single sprite.
            m_TextureSize = m_BigSize;
        }

        /// <summary>
        /// 1枚の大きさ
        /// </summary>
        public void SetTextureSize(Vector2 inSize)
        {
            m_TextureSize = inSize;
        }

        /// <summary>
        /// 埋める領域の大きさ
        /// </summary>
        public void SetBigSize(float inWidth, float inHeight)
        {
            m_BigSize = new Vector2(inWidth, inHeight);
        }

        /// <summary>
        /// 領域の左上
        /// </summary>
        public void SetPos(Vector2 inPos)
        {
            m_Pos = inPos;
        }

        /// <summary>
        /// 最初の番号
        /// </summary>
        public void SetStartIndex(int inIndex)
        {
            m_StartIndex = inIndex;
        }

        public List<DrawSprite> Create()
        {
            List<DrawSprite> result = new List<DrawSprite>();
            int index = m_StartIndex;
            // Both tile dimensions must be positive, or the loops never advance. A partial last
            // tile still gets a full-size sprite: an area of 100x50 with 40x40 tiles gives three
            // columns and two rows, keys key0 to key5 when starting at 0, with the last column at
            // x=80.
            for (float y = 0; y < m_BigSize.Y; y += m_TextureSize.Y)
            {
                for (float x = 0; x < m_BigSize.X; x += m_TextureSize.X)
                {
                    DrawSprite sprite = new DrawSprite(m_Graphics, m_Key + index);
                    sprite.SetPos(m_Pos + new Vector2(x, y));
                    sprite.SetSize(m_TextureSize);
                    result.Add(sprite);
                    index++;
                }
            }
            return result;
        }
    }
}
