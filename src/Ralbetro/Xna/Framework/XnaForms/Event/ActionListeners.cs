/*
 * An ordered list of listeners for one kind of control event; Event calls them in the order they
 * were added.
 */
using System.Collections.Generic;
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.XnaForms.Event
{
    /// <summary>
    /// コントロールの1種類のイベントのリスナーの集まり
    /// </summary>
    public class ActionListeners
    {
        private List<ActionListener> m_Listeners = new List<ActionListener>();

        public void Add(ActionListener inListener)
        {
            m_Listeners.Add(inListener);
        }

        /// <summary>
        /// 追加順に通知する（通知中の追加は次回から）
        /// </summary>
        public void Event(Control inControl, ControlEvent inEvent)
        {
            // Iterates over a copy, so a listener may add listeners while it runs without breaking
            // the loop.
            foreach (ActionListener listener in m_Listeners.ToArray())
            {
                listener(inControl, inEvent);
            }
        }
    }
}
