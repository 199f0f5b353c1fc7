/*
 * Scrolls a sprite's texture vertically over time. Elapsed time is accumulated across calls,
 * turned into an amount against the one-second INTERVAL, and mapped to a 1x1 texture rectangle
 * whose y offset runs from 0 toward -1.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;

using Ralbetro.IO.Time;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ixralin.Game.Map.Events.States
{
    // 指定位置に向かおうとしている
    public class OuterEventState : EventStateBase
    {
        #region メンバ
        public static readonly TimeSpan INTERVAL = new TimeSpan(0, 0, 1);
        static private Vector2 SIZE = new Vector2(1f, 1f);

        private TimeSpan m_ThisTime;
        private TimeOverChecker m_Checker;
        #endregion

        #region 制御
        // コンストラクタ
        public OuterEventState()
        {
            m_ThisTime = TimeSpan.Zero;
            m_Checker = new TimeOverChecker(INTERVAL);
        }

        public override void Action(TimeSpan inTime, EventObjectBase inEvent, DrawSpriteTexture inSprite)
        {
            m_ThisTime += inTime;
            float amount = TimeSpanHelper.CalcAmaount(m_ThisTime, INTERVAL);
            // Amount 0 gives y 0, amount 1 gives y -1, and amount 0.5 gives y -0.5.
            float y = MathHelper.Lerp(0, -1, amount);
            inSprite.SetTextureRect(new FloatRectangle(new Vector2(0, y), SIZE));

            if (m_Checker.Action(inTime))
            {
            }
        }
        #endregion
    }
}
