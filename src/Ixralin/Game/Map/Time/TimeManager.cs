/*
 * The game clock task. While adding is enabled, each Action advances the elapsed time by the frame
 * time. The rest time is the crash time read from the config minus that elapsed time; the time
 * scale is only stored and returned here.
 */
using System;

namespace Ixralin.Game.Map.Time
{
    public class TimeManager : GameTaskObject
    {
        TimeSpan m_ThisTime;
        TimeSpan m_CrashTime;
        bool m_IsAdd;
        float m_TimeScale;

        public TimeManager(GameDevice inInit)
            : base(inInit, (int)GamePriority.TIME_MANAGER)
        {
            m_ThisTime = TimeSpan.Zero;
            m_IsAdd = true;
            m_TimeScale = 1f;

            // The config value is read as ticks, the unit of this TimeSpan constructor.
            m_CrashTime = new TimeSpan(DB().GetConfig().InitTime);
        }

        public TimeSpan GetCrashTime()
        {
            return m_CrashTime;
        }

        public float GetTimeScale()
        {
            return m_TimeScale;
        }

        public void SetTimeScale(float inTimeScale)
        {
            m_TimeScale = inTimeScale;
        }

        public TimeSpan GetThisTime()
        {
            return m_ThisTime;
        }

        public TimeSpan GetRestTime()
        {
            // This goes negative once the clock passes the crash time: a 10 min crash time with 12
            // min elapsed gives -2 min.
            return m_CrashTime - m_ThisTime;
        }

        bool IsTimeAdd()
        {
            return m_IsAdd;
        }

        public void SetIsTimeAdd(bool isAdd)
        {
            m_IsAdd = isAdd;
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            if (IsTimeAdd())
            {
                m_ThisTime += inTime;
            }
        }
    }
}
