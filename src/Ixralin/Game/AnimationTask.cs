/*
 * Fades a sprite out over a fixed duration. Each frame the remaining time shrinks by the elapsed
 * time, and the sprite's alpha is set to the remaining fraction of 255. The sprite is queued on
 * the given batch until the time runs out, and then the task disposes itself.
 */
using System;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Lib;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Effects;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Microsoft.Xna.Framework;

namespace Ixralin.Game
{
    public class AnimationTask : GameTaskObject
    {
        private DrawSprite m_AnimationSprite;
        private TimeSpan m_MaxTime;
        private TimeSpan m_ThisTime;
        private GraphicsBatchBase m_DrawMr;

        public AnimationTask(GameDevice inInit,
                             GraphicsBatchBase inDrawMr,
                             DrawSprite inSprite,
                             TimeSpan inMaxTime)
            : base(inInit, (int)GamePriority.ANIMATION_DRAW)
        {
            m_DrawMr = inDrawMr;
            m_AnimationSprite = inSprite;
            m_MaxTime = inMaxTime;
            // The countdown starts at the full duration, so the first frame is drawn almost fully
            // opaque.
            m_ThisTime = inMaxTime;
        }

        /// <summary>
        /// アニメーションの再生終了より、
        /// 描画加算する割合を返す
        /// </summary>
        /// <returns></returns>
        private float CalcPercent()
        {
            // Remaining time over total time: 250 ms left of 1000 ms gives 0.25, which Action
            // turns into alpha 63 because the byte cast truncates 63.75.
            return (float)(m_ThisTime.TotalMilliseconds / m_MaxTime.TotalMilliseconds);
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            m_ThisTime -= inTime;
            var alpha = (byte)(255 * CalcPercent());
            m_AnimationSprite.SetColor(new Color(255, 255, 255, alpha));

            // This check comes after the color update, and once the remaining time is below zero
            // the sprite is no longer added to the batch.
            if(m_ThisTime < TimeSpan.Zero)
            {
                Dispose();
                return;
            }

            m_DrawMr.Add(m_AnimationSprite);
        }
    }
}
