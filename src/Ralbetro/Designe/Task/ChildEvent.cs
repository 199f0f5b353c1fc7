/*
 * Event that carries the child task it concerns. TaskObject.Dispose sends it to the parent's
 * child-removal observers.
 */
namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// 子タスクについてのイベント
    /// </summary>
    public class ChildEvent<D> : TaskEvent
    {
        private TaskObject<D> m_Child;

        public ChildEvent(TaskObject<D> inChild)
        {
            m_Child = inChild;
        }

        /// <summary>
        /// 対象の子タスク
        /// </summary>
        public TaskObject<D> GetChild()
        {
            return m_Child;
        }
    }
}
