/*
 * Adds up elapsed time and reports whether the total has reached a limit. The total is never
 * capped, so the result stays true until Reset.
 */
using System;

namespace Ralbetro.IO.Time
{
    /// <summary>
    /// 経過時間の合計が決めた時間を越えたかを調べる（越えたらResetまでtrue）
    /// </summary>
    public class TimeOverChecker
    {
        private TimeSpan m_Max;
        private TimeSpan m_ThisTime;

        public TimeOverChecker(TimeSpan inMax)
        {
            m_Max = inMax;
            m_ThisTime = TimeSpan.Zero;
        }

        /// <summary>
        /// 経過時間を足して、越えたか
        /// </summary>
        public bool Action(TimeSpan inTime)
        {
            m_ThisTime += inTime;
            return Action();
        }

        /// <summary>
        /// 越えたか
        /// </summary>
        public bool Action()
        {
            // A total exactly equal to the limit counts as over.
            return m_ThisTime >= m_Max;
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
