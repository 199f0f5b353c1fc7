/*
 * Represents a rectangle of floats, stored as a top-left position and a size, with an overlap
 * test.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Maths
{
    /// <summary>
    /// 実数の矩形（左上と大きさ）
    /// </summary>
    public class FloatRectangle
    {
        /// <summary>
        /// 原点から大きさ1の矩形（テクスチャ全体）
        /// </summary>
        public static readonly FloatRectangle BasicSprite = new FloatRectangle(Vector2.Zero, Vector2.One);

        private Vector2 m_Pos;
        private Vector2 m_Size;

        public FloatRectangle(Vector2 inPos, Vector2 inSize)
        {
            m_Pos = inPos;
            m_Size = inSize;
        }

        public Vector2 GetSize()
        {
            return m_Size;
        }

        public Vector2 RightTop()
        {
            // Returns the corner at X plus width, on the same Y as the position.
            return new Vector2(m_Pos.X + m_Size.X, m_Pos.Y);
        }

        /// <summary>
        /// 重なっているか（辺が接するだけなら重ならない）
        /// </summary>
        public bool IsHit(FloatRectangle inRect)
        {
            // The comparisons are strict. For example, a 1 by 1 rectangle at (0,0) against one at
            // (1,0) gives 1 < 1, which is false on X, so touching edges are not a hit.
            return m_Pos.X < inRect.m_Pos.X + inRect.m_Size.X && inRect.m_Pos.X < m_Pos.X + m_Size.X
                && m_Pos.Y < inRect.m_Pos.Y + inRect.m_Size.Y && inRect.m_Pos.Y < m_Pos.Y + m_Size.Y;
        }
    }
}
