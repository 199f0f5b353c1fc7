/*
 * Plays scenes as a stack. Play pushes a scene built by CreateObject. Action advances only the top
 * scene, using the shared device. A finished scene is popped, so the scene beneath resumes on the
 * next call.
 */
using System;
using System.Collections.Generic;

namespace Ralbetro.Xna.Framework.Scene
{
    /// <summary>
    /// シーン再生。後から再生したシーンが先に進み、終わると前のシーンに戻る
    /// </summary>
    public abstract class ScenePlayerBase<D, O, A, G>
        where O : PlaySceneObjectBase<D, A, G>
        where A : PlaySceneActionBase<D>
        where G : PlaySceneGaurdBase<D>
    {
        private D m_Device;
        private Stack<O> m_Scenes;

        public ScenePlayerBase(D inDevice)
        {
            m_Device = inDevice;
            m_Scenes = new Stack<O>();
        }

        public abstract O CreateObject(int inSceneID);

        public virtual void Play(int inSceneID)
        {
            m_Scenes.Push(CreateObject(inSceneID));
        }

        /// <summary>
        /// 再生中のシーン
        /// </summary>
        public O PeekScene()
        {
            return m_Scenes.Peek();
        }

        public void Action(TimeSpan inTime)
        {
            // With no scenes, this does nothing. After a pop, the uncovered scene is not advanced
            // until the next call.
            if (m_Scenes.Count != 0 && m_Scenes.Peek().Action(inTime, m_Device))
            {
                m_Scenes.Pop();
            }
        }
    }
}
