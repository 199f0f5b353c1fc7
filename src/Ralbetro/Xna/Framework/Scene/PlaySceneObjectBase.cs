/*
 * One scene holding a queue of actions that run in order. Action calls FirstAction once on the
 * front action, then WaitAction on later calls until that action reports done. The action is then
 * dequeued, and the next one starts within the same call.
 */
using System;
using System.Collections.Generic;

namespace Ralbetro.Xna.Framework.Scene
{
    /// <summary>
    /// 一つのシーン。手を順に進める
    /// </summary>
    public abstract class PlaySceneObjectBase<D, A, G>
        where A : PlaySceneActionBase<D>
        where G : PlaySceneGaurdBase<D>
    {
        protected Queue<A> m_SceneActionBases = new Queue<A>();
        protected List<G> m_SceneGaurdBases = new List<G>();
        /// <summary>
        /// True until the front action has had its FirstAction call; it is reset after each
        /// dequeue.
        /// </summary>
        private bool m_IsFirst = true;

        public abstract int GetSceneID();

        /// <summary>
        /// 今の手
        /// </summary>
        public A PeekAction()
        {
            // Queue.Peek throws when no actions remain.
            return m_SceneActionBases.Peek();
        }

        /// <summary>
        /// 進める。全部の手が終わったらtrue
        /// </summary>
        public bool Action(TimeSpan inTime, D inDevice)
        {
            // Actions that end at once let several complete in one call; an empty queue returns
            // true.
            while (m_SceneActionBases.Count != 0)
            {
                A anAction = m_SceneActionBases.Peek();
                bool isEnd = m_IsFirst ? anAction.FirstAction(inTime, inDevice) : anAction.WaitAction(inTime, inDevice);
                m_IsFirst = false;
                if (!isEnd)
                {
                    return false;
                }
                m_SceneActionBases.Dequeue();
                m_IsFirst = true;
            }
            return true;
        }
    }
}
