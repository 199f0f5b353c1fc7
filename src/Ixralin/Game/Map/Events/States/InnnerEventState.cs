/*
 * Plays one timed phase of an event's sprite: elapsed time is accumulated each frame, turned into
 * a fraction of a one-second interval, and used to move the texture rectangle's y offset from 1
 * toward 0. When the checker reports the interval is over, the event is moved to a wait state.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ixralin.Game.Map.Events.States
{
    public class InnnerEventState : EventStateBase
    {
        public static readonly TimeSpan INTERVAL = new TimeSpan(0, 0, 1);
        private static Vector2 SIZE = new Vector2(1, 1);
        private TimeSpan m_ThisTime;
        private TimeOverChecker m_Checker;

        public InnnerEventState()
        {
            m_ThisTime = TimeSpan.Zero;
            m_Checker = new TimeOverChecker(INTERVAL);
        }

        public override void Action(TimeSpan inTime, EventObjectBase inEvent, DrawSpriteTexture inSprite)
        {
            m_ThisTime += inTime;
            var amaount = TimeSpanHelper.CalcAmaount(m_ThisTime, INTERVAL);
            // Lerp from 1 to 0 gives 1 minus the amount, so an amount of 0.25 puts the rectangle
            // at y 0.75.
            var y = MathHelper.Lerp(1, 0, amaount);
            inSprite.SetTextureRect(new FloatRectangle(new Vector2(0, y), SIZE));

            if (m_Checker.Action(inTime))
            {
                // The wait takes what remains of the event's maximum time after this phase's
                // interval and the outer phase's interval.
                var checkTime = inEvent.GetMaxTime() - INTERVAL - OuterEventState.INTERVAL;
                inEvent.SetState(new WaitEventState(checkTime));
            }
        }
    }
}
