/*
 * Tests the observer lists and the fixed-size pool: notification order, adding an observer during
 * a notification, passing the sender, and lending, returning and clearing pooled items.
 */
using System.Collections.Generic;
using Ralbetro.Designe;
using Ralbetro.Designe.EventObservers;
using Xunit;

namespace Callabex.Tests
{
    public class DesigneTests
    {
        [Fact]
        public void ObserversAreNotifiedInOrderAndMayAddDuringEvent()
        {
            List<string> log = new List<string>();
            Observers<string> o = new Observers<string>();
            o.Add(v => { log.Add("1" + v); o.Add(w => log.Add("late" + w)); });
            o.Add(v => log.Add("2" + v));
            // The observer added during the 'a' event is not called for it; it is called from the
            // next event on.
            o.EventAsync("a");
            Assert.Equal(new[] { "1a", "2a" }, log);
            o.Event("b");
            Assert.Contains("lateb", log);
        }

        [Fact]
        public void EventObserversPassSenderAndEvent()
        {
            string got = null;
            EventObservers<string, int> o = new EventObservers<string, int>();
            o.Add((s, e) => got = s + e);
            o.Event("x", 3);
            Assert.Equal("x3", got);
        }

        [Fact]
        public void RecycleCollectionLendsUpToPoolSizeAndTakesBack()
        {
            ResycleCollection<string> c = new ResycleCollection<string>(new[] { "a", "b" });
            string first = c.New();
            string second = c.New();
            // The pool holds two items, so a third New returns null.
            Assert.Null(c.New());
            Assert.Equal(new[] { first, second }, c.GetItems());
            foreach (string s in c.FindAll(s => s == "a"))
            {
                c.Remove(s);
            }
            Assert.Equal(new[] { "b" }, c.GetItems());
            // The returned 'a' is the item lent again.
            Assert.Equal("a", c.New());
            c.RemoveAll();
            Assert.Empty(c.GetItems());
            // RemoveAll gives every item back, so New works again.
            Assert.NotNull(c.New());
        }
    }
}
