/*
 * A horizontal gauge built from two caller-supplied sprites. Update lays the back sprite over the
 * whole area and the front one from the same left edge, and Draw paints the back first so the fill
 * covers it. Update must run after any change to position, size or ratio before Draw shows that
 * change.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ralbetro.Xna.Graphics.Model2Ds.Gauge
{
    /// <summary>
    /// 横向きのゲージ1本: 背景を全幅で、前景を割合の幅で左から描く
    /// </summary>
    public class SingleGaugeObjectX : Draw2DBase
    {
        protected float m_Ratio;
        private DrawSprite m_Front;
        private DrawSprite m_Back;

        public SingleGaugeObjectX(GraphicsManager inGraphics, DrawSprite inFront, DrawSprite inBack)
        {
            m_Front = inFront;
            m_Back = inBack;
        }

        /// <summary>
        /// 前景の割合 (0～1)
        /// </summary>
        public virtual void SetRatio(float inRatio)
        {
            m_Ratio = inRatio;
        }

        public float GetRatio()
        {
            return m_Ratio;
        }

        /// <summary>
        /// 背景と前景を位置・大きさ・割合に合わせる
        /// </summary>
        public override void Update(GraphicsManager inGraphics, TimeSpan inTime)
        {
            m_Back.SetPos(m_Pos);
            m_Back.SetSize(m_Size);
            m_Front.SetPos(m_Pos);
            // The width scales with the ratio as stored: a width of 200 with a ratio of 0.25 gives
            // a front 50 wide.
            m_Front.SetSize(new Vector2(m_Size.X * m_Ratio, m_Size.Y));
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            m_Back.Draw(inGraphics);
            m_Front.Draw(inGraphics);
        }
    }
}
