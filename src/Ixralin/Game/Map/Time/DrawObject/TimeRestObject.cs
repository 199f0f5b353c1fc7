/*
 * Draws the remaining game time each frame as a shadowed hh:mm:ss string.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Time.DrawObject
{
    /// <summary>
    /// 時間を表示する
    /// </summary>
    public class TimeRestObject : GameTaskObject
    {
        private DrawShadowString m_String;
        private TimeManager m_TimeManager;

        public TimeRestObject(GraphicsManager inGraphics, TimeManager inTime)
            : base(inTime.Init(), (int)GamePriority.TIME_REST_DRAW)
        {
            m_TimeManager = inTime;
            m_String = new DrawShadowString(inGraphics, "Font/Big");
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            TimeSpan rest = m_TimeManager.GetRestTime();
            // Custom TimeSpan formats drop the sign, so without this clamp an overrun of 5 seconds
            // would read 00:00:05.
            if (rest < TimeSpan.Zero)
            {
                rest = TimeSpan.Zero;
            }
            // hh shows only the hours component, so a span of one day and one hour reads 01:00:00.
            m_String.SetText(rest.ToString(@"hh\:mm\:ss")); 
            inLap.Batch().Add(m_String);
        }
    }
}
