/*
 * Adds up elapsed time and returns true each time the total reaches a fixed interval, carrying the
 * remainder forward.
 */
using System;

namespace Ralbetro.IO.Time
{
    /// <summary>
    /// 一定間隔ごとにtrueを返す
    /// </summary>
    public class TimeIntervalChecker
    {
        private TimeSpan m_Interval;
        private TimeSpan m_ThisTime;

        public TimeIntervalChecker(TimeSpan inInterval)
        {
            m_Interval = inInterval;
            m_ThisTime = TimeSpan.Zero;
        }

        /// <summary>
        /// 経過時間を足して、間隔に達したらtrue（一回の呼び出しで一度まで、端数は次に持ち越す）
        /// </summary>
        public bool Action(TimeSpan inTime)
        {
            m_ThisTime += inTime;
            if (m_ThisTime < m_Interval)
            {
                return false;
            }
            // For example, with a 100 ms interval and 250 ms built up, it returns true once and
            // keeps 50 ms, so a long frame never yields more than one true.
            m_ThisTime = new TimeSpan(m_ThisTime.Ticks % m_Interval.Ticks);
            return true;
        }

        /// <summary>
        /// 経過時間を0に戻す
        /// </summary>
        public void Reset()
        {
            m_ThisTime = TimeSpan.Zero;
        }
    }
}
