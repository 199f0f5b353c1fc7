/*
 * tasktree command: walks the task tree from the root in pre-order. It writes each task's type
 * name indented two spaces per depth, so nesting is visible.
 */
using System.Text;
using Ralbetro.Designe.Task;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// tasktree: タスクの木 (型名を深さで字下げ)
    /// </summary>
    public class CommandTaskTree<T, D> : CommandBase where T : TaskObject<D>
    {
        private TaskManager<T, D> m_Tasks;

        public CommandTaskTree(TaskManager<T, D> inTasks)
            : base("tasktree", "tasktree: shows the task tree")
        {
            m_Tasks = inTasks;
        }

        public override string Run(string inArgument, string inPipe)
        {
            StringBuilder text = new StringBuilder();
            Add(text, m_Tasks.GetRoot(), 0);
            // TrimEnd drops the newline left after the last task.
            return text.ToString().TrimEnd('\n');
        }

        private static void Add(StringBuilder outText, TaskObject<D> inTask, int inDepth)
        {
            // The root at depth 0 has no indent; a grandchild gets four spaces.
            outText.Append(' ', inDepth * 2).Append(inTask.GetType().Name).Append('\n');
            foreach (TaskObject<D> child in inTask.GetChildren())
            {
                Add(outText, child, inDepth + 1);
            }
        }
    }
}
