/*
 * A TaskManager for title-screen tasks whose New override supplies plain TitleTaskObject instances
 * when the manager needs a new task.
 */
using Ralbetro.Designe.Task;

namespace Ixralin.Title
{
    public class TitleTaskManager : TaskManager<TitleTaskObject, TitleDevice>
    {
        public TitleTaskManager()
        {
        }

        protected override TitleTaskObject New()
        {
            return new TitleTaskObject();
        }
    }
}
