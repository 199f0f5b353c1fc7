/*
 * Represents a node in a task tree that runs its own work first, then its children, on each frame.
 * Children stay sorted by priority. A node is skipped after Stop or Dispose, and an interval can
 * hold back its own Action until enough time has built up. Dispose tears down a subtree from the
 * leaves up, raising dispose observers on each node and child-removal observers on each parent.
 * Independent moves a node between parents without raising any events.
 */
using System;
using System.Collections.Generic;
using Ralbetro.Designe.EventObservers;

namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// タスクの木の一つ。自分の処理の後に子を優先度の小さい順（同じなら追加順）に実行する
    /// </summary>
    public class TaskObject<D>
    {
        private int m_Priority;
        private IRunable<D> m_Run;
        private TaskObject<D> m_Parent;
        private List<TaskObject<D>> m_Children;
        private bool m_IsStop;
        private bool m_IsDestoroy;
        private TimeSpan m_Interval;
        /// <summary>
        /// Holds the time built up since the node's own Action last ran. It is used only when
        /// m_Interval is positive.
        /// </summary>
        private TimeSpan m_IntervalTime;
        private EventObservers<TaskObject<D>, TaskEvent> m_DisposeEvents;
        private EventObservers<TaskObject<D>, TaskEvent> m_ChildRemoveEvents;

        public TaskObject() : this(0, null) { }

        public TaskObject(int inPriority) : this(inPriority, null) { }

        /// <summary>
        /// inRunがあれば、Actionはそれを実行する
        /// </summary>
        public TaskObject(int inPriority, IRunable<D> inRun)
        {
            m_Priority = inPriority;
            m_Run = inRun;
            m_Children = new List<TaskObject<D>>();
            m_DisposeEvents = new EventObservers<TaskObject<D>, TaskEvent>();
            m_ChildRemoveEvents = new EventObservers<TaskObject<D>, TaskEvent>();
        }

        /// <summary>
        /// 自分の処理
        /// </summary>
        public virtual void Action(TimeSpan inTime, D inDevice)
        {
            if (m_Run != null)
            {
                m_Run.Run(inTime, inDevice);
            }
        }

        /// <summary>
        /// 子タスクを追加（他の親からは通知なしで外す）
        /// </summary>
        public void AddChildTask(TaskObject<D> inChild)
        {
            // Detaching first means that re-adding an existing child moves it to the end of its
            // priority group instead of listing it twice.
            inChild.Independent();
            // Inserts after the last child whose priority is less than or equal, so equal
            // priorities keep their add order. For example, with priorities 0, 5, 5, 9 a new 5
            // gets FindLastIndex 2 and goes at index 3, and a new -1 gets -1 and goes at index 0.
            int anIndex = m_Children.FindLastIndex(c => c.m_Priority <= inChild.m_Priority) + 1;
            m_Children.Insert(anIndex, inChild);
            inChild.m_Parent = this;
        }

        /// <summary>
        /// 子タスク (実行順、読み取り専用)
        /// </summary>
        public IReadOnlyList<TaskObject<D>> GetChildren()
        {
            return m_Children.AsReadOnly();
        }

        /// <summary>
        /// 親から外す。親の子削除イベントは呼ばれない（移動用）
        /// </summary>
        public void Independent()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent = null;
            }
        }

        /// <summary>
        /// 再開
        /// </summary>
        public void Play()
        {
            m_IsStop = false;
        }

        /// <summary>
        /// 停止。自分も子も実行されない
        /// </summary>
        public void Stop()
        {
            m_IsStop = true;
        }

        /// <summary>
        /// 自分の処理をinIntervalごとにする（渡す時間は前回からの合計）
        /// </summary>
        public void SetTimeInterval(TimeSpan inInterval)
        {
            m_Interval = inInterval;
            // Resetting the built-up time makes a new interval count from zero. An interval of
            // zero or less turns the wait off.
            m_IntervalTime = TimeSpan.Zero;
        }

        /// <summary>
        /// 破棄されたか
        /// </summary>
        public bool IsDestoroy()
        {
            return m_IsDestoroy;
        }

        /// <summary>
        /// 破棄されたときに呼ばれる
        /// </summary>
        public void AddDisposeEvent(EventObservers<TaskObject<D>, TaskEvent>.Observer inObserver)
        {
            m_DisposeEvents.Add(inObserver);
        }

        /// <summary>
        /// 子が破棄されて外れたときに呼ばれる（送り主は子、イベントはChildEvent）
        /// </summary>
        public EventObservers<TaskObject<D>, TaskEvent> GetChildRemoveEvent()
        {
            return m_ChildRemoveEvents;
        }

        /// <summary>
        /// 破棄。子も破棄し、自分は木から外れる
        /// </summary>
        public virtual void Dispose()
        {
            if (m_IsDestoroy)
            {
                return;
            }
            // The flag is set before the children are disposed, so a re-entrant Dispose from an
            // observer returns at once.
            m_IsDestoroy = true;
            // Loops over a copy because each child's Dispose removes the child from this list
            // through Independent.
            foreach (TaskObject<D> anChild in m_Children.ToArray())
            {
                anChild.Dispose();
            }
            m_DisposeEvents.Event(this, new TaskEvent());
            // The parent is saved because Independent clears m_Parent before the parent's
            // observers are called.
            TaskObject<D> anParent = m_Parent;
            if (anParent != null)
            {
                Independent();
                anParent.m_ChildRemoveEvents.Event(this, new ChildEvent<D>(this));
            }
        }

        /// <summary>
        /// 木を実行する（TaskManagerから）
        /// </summary>
        internal void Run(TimeSpan inTime, D inDevice, System.Action<TaskObject<D>> inBegin, System.Action<TaskObject<D>> inEnd)
        {
            if (m_IsStop || m_IsDestoroy)
            {
                return;
            }
            TimeSpan anTime = inTime;
            bool isAction = true;
            if (m_Interval > TimeSpan.Zero)
            {
                // For example, with a 100 ms interval and 40 ms frames the total goes 40, 80, then
                // 120. Action then receives 120 ms, and the total restarts at zero with no
                // remainder kept.
                m_IntervalTime += inTime;
                isAction = m_IntervalTime >= m_Interval;
                if (isAction)
                {
                    anTime = m_IntervalTime;
                    m_IntervalTime = TimeSpan.Zero;
                }
            }
            if (isAction)
            {
                inBegin(this);
                Action(anTime, inDevice);
                inEnd(this);
            }
            // Children run every frame with the frame's own time, even while this node's Action is
            // waiting for its interval.
            foreach (TaskObject<D> anChild in m_Children.ToArray())
            {
                // The copy can include children that were detached or moved during this loop, and
                // this check skips them. Children added during the loop first run on the next
                // frame.
                if (anChild.m_Parent == this)
                {
                    anChild.Run(inTime, inDevice, inBegin, inEnd);
                }
            }
        }
    }
}
