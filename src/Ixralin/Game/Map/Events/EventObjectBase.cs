/*
 * Base for timed map events. Each event carries a TimeOverChecker for its total lifetime and a
 * current EventStateBase that does the per-frame work. It starts in InnnerEventState, and Action
 * delegates to whichever state is current, passing the event itself so the state can move it on
 * with SetState. IsRest reports whether the lifetime is still running. The loaded flag is only
 * stored here, for callers that load graphics through LoadObject.
 */
using System.Collections.Generic;
using Ixralin.Game.Map.Events.States;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Microsoft.Xna.Framework.Graphics;

namespace Ixralin.Game.Map.Events
{
    /// <summary>
    /// マップ上にイベントを描画するためのクラス
    /// </summary>
    public abstract class EventObjectBase
    {
        /// <summary>
        /// Counts the lifetime given to the constructor; queried through IsRest.
        /// </summary>
        private TimeOverChecker m_Checker;
        private EventStateBase m_State;
        /// <summary>
        /// The same duration given to m_Checker, kept so callers can read it back through
        /// GetMaxTime.
        /// </summary>
        private System.TimeSpan m_MaxTime;
        private bool m_IsLoaded;

        public EventObjectBase(System.TimeSpan inMaxTime)
        {
            m_Checker = new TimeOverChecker(inMaxTime);
            m_State = new InnnerEventState();
            m_MaxTime = inMaxTime;
            m_IsLoaded = false;
        }

        public virtual void LoadObject(GraphicsManager inGraphics)
        {
        }

        public virtual void SetViewport(Viewport inView)
        {
        }

        public abstract List<Draw2DBase> GetDrawObjects();

        public void SetIsLoaded(bool isLoaded)
        {
            m_IsLoaded = isLoaded;
        }

        public bool GetIsLoaded()
        {
            return m_IsLoaded;
        }

        public System.TimeSpan GetMaxTime()
        {
            return m_MaxTime;
        }

        /// <summary>
        /// イベントの状態を変更するメソッド
        /// </summary>
        /// <param name="inState"></param>
        public void SetState(EventStateBase inState)
        {
            m_State = inState;
        }

        /// <summary>
        /// まだ待ち時間かどうか
        /// </summary>
        /// <returns></returns>
        public bool IsRest(System.TimeSpan inTIme)
        {
            // Inverts the checker: true until the checker reports that the lifetime is over.
            return !m_Checker.Action(inTIme);
        }

        /// <summary>
        /// イベントのCGを作るメソッド
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inSprite"></param>
        /// <param name="inGraphics"></param>
        public virtual void Action(System.TimeSpan inTime,
            DrawSpriteTexture inSprite, GameDevice inGraphics)
        {
            // The state may call SetState on this event during the call, which replaces m_State
            // for the next Action.
            m_State.Action(inTime, this, inSprite);
        }
    }
}
