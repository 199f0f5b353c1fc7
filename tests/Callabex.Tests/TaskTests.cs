/*
 * Unit tests for the generic task tree, with no game involved. Node appends its name to a shared
 * Log each time it acts, and Manager builds a root Node and records each begin and end hook, so
 * one Run returns the order in which tasks acted. The tests fix ordering by priority, stop and
 * play, time scaling, disposal with its events, moving a task with Independent, interval tasks,
 * and tasks that wrap an IRunable.
 */
using System;
using System.Collections.Generic;
using Ralbetro.Designe.Task;
using Xunit;

namespace Callabex.Tests
{
    public class TaskTests
    {
        private class Log : List<string> { }

        /// <summary>
        /// LastTime keeps the time passed to the latest Action, so tests can see scaled or summed
        /// time; DisposeInAction makes the node dispose itself in the middle of an update.
        /// </summary>
        private class Node : TaskObject<Log>
        {
            private string m_Name;
            public TimeSpan LastTime;
            public bool DisposeInAction;
            public Node(string inName, int inPriority) : base(inPriority) { m_Name = inName; }
            public override void Action(TimeSpan inTime, Log inLog)
            {
                LastTime = inTime;
                inLog.Add(m_Name);
                if (DisposeInAction) { Dispose(); }
            }
        }

        private class Manager : TaskManager<Node, Log>
        {
            private string m_RootName;
            public List<string> Hooks = new List<string>();
            public Manager(string inRootName) { m_RootName = inRootName; }
            /// <summary>
            /// Manager builds its root node here, named from the constructor, with priority 0.
            /// </summary>
            protected override Node New() { return new Node(m_RootName, 0); }
            protected override void TaskBegin(Node inTask) { Hooks.Add("begin"); }
            protected override void TaskEnd(Node inTask) { Hooks.Add("end"); }
        }

        /// <summary>
        /// A new Log for each call means each result holds exactly one update; the step is 10 ms
        /// unless given.
        /// </summary>
        private static Log Run(Manager inManager, int inMs = 10)
        {
            Log anLog = new Log();
            inManager.Action(TimeSpan.FromMilliseconds(inMs), anLog);
            return anLog;
        }

        [Fact]
        public void ParentRunsBeforeChildrenInPriorityThenInsertionOrder()
        {
            Manager m = new Manager("root");
            Node a = new Node("a", 5);
            m.AddRootChild(a);
            m.AddRootChild(new Node("b", 1));
            m.AddRootChild(new Node("c", 5));
            a.AddChildTask(new Node("a1", 0));
            // Lower priority numbers run first (b at 1 before a and c at 5), equal priorities keep
            // insertion order (a before c), and a's child a1 runs right after a, before the next
            // sibling.
            Assert.Equal(new[] { "root", "b", "a", "a1", "c" }, Run(m));
            // Five tasks acted and produced 10 hooks; the first begin is followed at once by an
            // end, so hooks wrap each task alone and not its subtree.
            Assert.Equal(10, m.Hooks.Count);
            Assert.Equal("begin", m.Hooks[0]);
            Assert.Equal("end", m.Hooks[1]);
        }

        [Fact]
        public void StoppedTaskAndItsChildrenDoNothingUntilPlayed()
        {
            Manager m = new Manager("root");
            Node a = new Node("a", 0);
            a.AddChildTask(new Node("a1", 0));
            m.AddRootChild(a);
            // Stopping a silences a and its child a1 alike; Play restores both.
            a.Stop();
            Assert.Equal(new[] { "root" }, Run(m));
            a.Play();
            Assert.Equal(new[] { "root", "a", "a1" }, Run(m));
        }

        [Fact]
        public void TimeScaleMultipliesElapsedTime()
        {
            Manager m = new Manager("root");
            Node a = new Node("a", 0);
            m.AddRootChild(a);
            m.SetTimeScale(0.5f);
            Run(m, 100);
            // 100 ms × 0.5 = 50 ms reaches the child.
            Assert.Equal(TimeSpan.FromMilliseconds(50), a.LastTime);
            m.SetTimeScale(0);
            Run(m, 100);
            // LastTime changed from 50 ms to zero, so with scale 0 the task still acts but
            // receives no time.
            Assert.Equal(TimeSpan.Zero, a.LastTime);
        }

        [Fact]
        public void DisposedTaskLeavesTreeAndNotifiesParentAndObservers()
        {
            Manager m = new Manager("root");
            Node parent = new Node("p", 0);
            Node a = new Node("a", 0);
            Node a1 = new Node("a1", 0);
            a.AddChildTask(a1);
            parent.AddChildTask(a);
            parent.AddChildTask(new Node("b", 1));
            m.AddRootChild(parent);
            TaskObject<Log> removed = null;
            parent.GetChildRemoveEvent().Add((s, e) => removed = ((ChildEvent<Log>)e).GetChild());
            int disposed = 0;
            a1.AddDisposeEvent((s, e) => disposed++);
            a.DisposeInAction = true;
            // a disposes itself during its own Action; a1 does not run in that pass, but b still
            // does.
            Assert.Equal(new[] { "root", "p", "a", "b" }, Run(m));
            // The parent's remove event reports a, a1 is destroyed along with a, and a1's dispose
            // event fires exactly once.
            Assert.Same(a, removed);
            Assert.True(a.IsDestoroy());
            Assert.True(a1.IsDestoroy());
            Assert.Equal(1, disposed);
            Assert.Equal(new[] { "root", "p", "b" }, Run(m));
        }

        [Fact]
        public void IndependentMovesWithoutRemoveEvent()
        {
            Manager m = new Manager("root");
            Node oldParent = new Node("old", 0);
            Node newParent = new Node("new", 1);
            Node a = new Node("a", 0);
            oldParent.AddChildTask(a);
            m.AddRootChild(oldParent);
            m.AddRootChild(newParent);
            bool removed = false;
            oldParent.GetChildRemoveEvent().Add((s, e) => removed = true);
            // Independent detaches a from its old parent without raising ChildRemove, so it can be
            // added under newParent and now runs after "new".
            a.Independent();
            newParent.AddChildTask(a);
            Assert.Equal(new[] { "root", "old", "new", "a" }, Run(m));
            Assert.False(removed);
        }

        [Fact]
        public void IntervalTaskActsOncePerIntervalWithSummedTime()
        {
            Manager m = new Manager("root");
            Node a = new Node("a", 0);
            a.SetTimeInterval(TimeSpan.FromMilliseconds(25));
            m.AddRootChild(a);
            // With 10 ms steps and a 25 ms interval, the sums 10 and 20 stay below it; the third
            // step reaches 30 ms and acts once, receiving the summed 30 ms.
            Assert.DoesNotContain("a", Run(m));
            Assert.DoesNotContain("a", Run(m));
            Assert.Contains("a", Run(m));
            Assert.Equal(TimeSpan.FromMilliseconds(30), a.LastTime);
            // The next 10 ms step stays below the interval again.
            Assert.DoesNotContain("a", Run(m));
        }

        private class Runable : IRunable<Log>
        {
            public void Run(TimeSpan inTime, Log inLog) { inLog.Add("run"); }
        }

        [Fact]
        public void TaskWithRunableRunsIt()
        {
            Manager m = new Manager("root");
            Node a = new Node("a", 0);
            m.AddRootChild(a);
            // A TaskObject built with an IRunable calls its Run when acted; here it runs as a's
            // child, after a.
            a.AddChildTask(new TaskObject<Log>(0, new Runable()));
            Assert.Equal(new[] { "root", "a", "run" }, Run(m));
        }
    }
}
