/*
 * Base for 2D items. It holds the position, size and color that subclasses read directly when
 * drawing, and exposes position and size as one rectangle. Color starts white, so an item is drawn
 * untinted until SetColor is called.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ralbetro.Xna.Graphics.Model2Ds
{
    /// <summary>
    /// 2D描画物の基底: 位置、大きさ、色
    /// </summary>
    public abstract class Draw2DBase : MyGameComponent
    {
        protected Vector2 m_Pos;
        /// <summary>
        /// Size starts at zero, so GetRect gives an empty rectangle until SetSize is called.
        /// </summary>
        protected Vector2 m_Size;
        protected Color m_Color = Color.White;

        public void SetPos(Vector2 inPos)
        {
            m_Pos = inPos;
        }

        public void SetPos(float inX, float inY)
        {
            m_Pos = new Vector2(inX, inY);
        }

        public Vector2 GetPos()
        {
            return m_Pos;
        }

        public void SetSize(Vector2 inSize)
        {
            m_Size = inSize;
        }

        public Vector2 GetSize()
        {
            return m_Size;
        }

        /// <summary>
        /// 描く矩形 (位置と大きさ)
        /// </summary>
        public FloatRectangle GetRect()
        {
            return new FloatRectangle(m_Pos, m_Size);
        }

        /// <summary>
        /// 色 (アルファ込み)
        /// </summary>
        public void SetColor(Color inColor)
        {
            m_Color = inColor;
        }
    }
}
