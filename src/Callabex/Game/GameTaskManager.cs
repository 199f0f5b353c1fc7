/*
 * Subclasses the generic TaskManager for GameTaskObject tasks that all share one GameDevice. New
 * hands each task that device. TaskBegin opens a profiler section named after the task's runtime
 * type and logs that name at debug level. TaskEnd closes the section, so the two must run in pairs
 * around each task.
 */
using Ralbetro.Designe.Task;

namespace Callabex.Game
{
    public class GameTaskManager
        : TaskManager<GameTaskObject, GameDevice>
    {
        private GameDevice m_Device;

        public GameTaskManager(GameDevice inDevice)
        {
            m_Device = inDevice;
        }

        protected override GameTaskObject New()
        {
            return new GameTaskObject(m_Device);
        }

        protected override void TaskBegin(GameTaskObject inTask)
        {
            string name = inTask.GetType().Name;
            m_Device.Profiler().Begin(name);
            m_Device.Logger().Debug("TaskBegin:{0}", name);
        }

        protected override void TaskEnd(GameTaskObject inTask)
        {
            m_Device.Profiler().End();
        }
    }
}
