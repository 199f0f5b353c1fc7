/*
 * Small TimeSpan helpers for scaling by a factor and for a clamped progress ratio.
 */
using System;

namespace Ralbetro.IO.Time
{
    /// <summary>
    /// TimeSpanの計算
    /// </summary>
    public static class TimeSpanHelper
    {
        /// <summary>
        /// 時間にスケールを掛ける
        /// </summary>
        public static TimeSpan Scale(TimeSpan inTime, float inScale)
        {
            // The cast truncates toward zero, so 1001 ticks at scale 0.5 give 500.
            return new TimeSpan((long)(inTime.Ticks * (double)inScale));
        }

        /// <summary>
        /// inMaxに対するinNowの割合（0から1に収める）
        /// </summary>
        public static float CalcAmaount(TimeSpan inNow, TimeSpan inMax)
        {
            double anAmount = (double)inNow.Ticks / inMax.Ticks;
            // For example, 30 s of 120 s gives 0.25. Negative ratios give 0, and ratios past the
            // maximum give 1.
            return (float)Math.Min(1.0, Math.Max(0.0, anAmount));
        }
    }
}
