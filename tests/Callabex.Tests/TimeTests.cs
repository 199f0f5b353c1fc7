/*
 * Checks the time helpers with whole-millisecond steps. TimeOverChecker latches once accumulated
 * time reaches its limit, TimeIntervalChecker reports at most one firing per call and carries the
 * overshoot, and CalcAmaount gives elapsed over total, capped at 1.
 */
using System;
using Ralbetro.IO.Time;
using Xunit;

namespace Callabex.Tests
{
    public class TimeTests
    {
        private static TimeSpan Ms(int inMs) { return TimeSpan.FromMilliseconds(inMs); }

        [Fact]
        public void OverCheckerTurnsTrueAtLimitAndStaysUntilReset()
        {
            TimeOverChecker c = new TimeOverChecker(Ms(100));
            Assert.False(c.Action(Ms(60)));
            // Action() with no time adds nothing and just reports the current state.
            Assert.False(c.Action());
            // 60 + 40 reaches the limit of exactly 100, which already counts as over.
            Assert.True(c.Action(Ms(40)));
            Assert.True(c.Action(Ms(1)));
            Assert.True(c.Action());
            c.Reset();
            Assert.False(c.Action(Ms(60)));
        }

        [Fact]
        public void IntervalCheckerFiresOncePerIntervalAndCarriesRemainder()
        {
            TimeIntervalChecker c = new TimeIntervalChecker(Ms(100));
            Assert.False(c.Action(Ms(70)));
            // 70 + 70 = 140 fires and carries 40; then 40 + 20 = 60 does not, and 60 + 40 = 100
            // fires.
            Assert.True(c.Action(Ms(70)));
            Assert.False(c.Action(Ms(20)));
            Assert.True(c.Action(Ms(40)));
            // A 350 ms step gives a single true, and the next 40 does not fire, so one large step
            // leaves no extra firings pending.
            Assert.True(c.Action(Ms(350)));
            Assert.False(c.Action(Ms(40)));
            c.Reset();
            // Reset clears the carry, so 90 alone stays under 100.
            Assert.False(c.Action(Ms(90)));
        }

        [Fact]
        public void AmountIsFractionClampedToOne()
        {
            Assert.Equal(0.5f, TimeSpanHelper.CalcAmaount(Ms(1500), Ms(3000)));
            // 4500 / 3000 = 1.5 is clamped to 1.
            Assert.Equal(1.0f, TimeSpanHelper.CalcAmaount(Ms(4500), Ms(3000)));
        }
    }
}
