/*
 * Task base that also takes its own concrete type as T. Its constructors only forward the priority
 * and runnable to TaskObject<D>.
 */
namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// 自分の型Tを持つタスク
    /// </summary>
    public class TaskObject<T, D> : TaskObject<D> where T : TaskObject<T, D>
    {
        public TaskObject() { }

        public TaskObject(int inPriority) : base(inPriority) { }

        public TaskObject(int inPriority, IRunable<D> inRun) : base(inPriority, inRun) { }
    }
}
