/*
 * Owns the root of a task tree and runs the tree each frame with scaled time. The subclass's New
 * creates the root on first use through GetRoot, so both AddRootChild and Action create it when
 * needed. Action scales the elapsed time and passes two hooks down the tree, which call TaskBegin
 * and TaskEnd around each task's own Action.
 */
using System;
using Ralbetro.IO.Time;

namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// タスクの木を管理する。根はNew()で最初に使うときに作る
    /// </summary>
    public abstract class TaskManager<T, D> where T : TaskObject<D>
    {
        private T m_Root;
        private float m_TimeScale = 1.0f;

        /// <summary>
        /// 根となるタスクを作る
        /// </summary>
        protected abstract T New();

        /// <summary>
        /// 各タスクの処理の前に呼ばれる
        /// </summary>
        protected virtual void TaskBegin(T inTask) { }

        /// <summary>
        /// 各タスクの処理の後に呼ばれる
        /// </summary>
        protected virtual void TaskEnd(T inTask) { }

        /// <summary>
        /// 根にタスクを追加
        /// </summary>
        public void AddRootChild(T inTask)
        {
            GetRoot().AddChildTask(inTask);
        }

        /// <summary>
        /// 時間にスケールを掛けて木を実行する
        /// </summary>
        public void Action(TimeSpan inTime, D inDevice)
        {
            // For example, a scale of 0.5 turns a 16 ms frame into 8 ms. A scale of 0 passes zero
            // time, but tasks without an interval still run.
            GetRoot().Run(TimeSpanHelper.Scale(inTime, m_TimeScale), inDevice, OnBegin, OnEnd);
        }

        public void SetTimeScale(float inTimeScale)
        {
            m_TimeScale = inTimeScale;
        }

        public float GetTimeScale()
        {
            return m_TimeScale;
        }

        /// <summary>
        /// 根のタスク (無ければ作る)
        /// </summary>
        public T GetRoot()
        {
            if (m_Root == null)
            {
                m_Root = New();
            }
            return m_Root;
        }

        private void OnBegin(TaskObject<D> inTask)
        {
            // Tasks in the tree that are not of type T skip the TaskBegin and TaskEnd hooks but
            // still run.
            T anTask = inTask as T;
            if (anTask != null)
            {
                TaskBegin(anTask);
            }
        }

        private void OnEnd(TaskObject<D> inTask)
        {
            T anTask = inTask as T;
            if (anTask != null)
            {
                TaskEnd(anTask);
            }
        }
    }
}
