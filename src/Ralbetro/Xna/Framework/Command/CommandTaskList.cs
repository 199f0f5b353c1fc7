/*
 * tasklist command: walks the task tree from the root in pre-order, each parent before its
 * children. It lists each task's type name one per line, with no indentation.
 */
using System.Collections.Generic;
using Ralbetro.Designe.Task;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// tasklist: 全タスクの型名を実行順に1行ずつ
    /// </summary>
    public class CommandTaskList<T, D> : CommandBase where T : TaskObject<D>
    {
        private TaskManager<T, D> m_Tasks;

        public CommandTaskList(TaskManager<T, D> inTasks)
            : base("tasklist", "tasklist: lists all tasks")
        {
            m_Tasks = inTasks;
        }

        public override string Run(string inArgument, string inPipe)
        {
            List<string> names = new List<string>();
            // Unlike tasktree, depth is dropped, so only the order hints at nesting.
            Add(names, m_Tasks.GetRoot());
            return string.Join("\n", names);
        }

        private static void Add(List<string> outNames, TaskObject<D> inTask)
        {
            outNames.Add(inTask.GetType().Name);
            foreach (TaskObject<D> child in inTask.GetChildren())
            {
                Add(outNames, child);
            }
        }
    }
}
