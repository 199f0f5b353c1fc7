/*
 * Holds a list of observers that take a sender and an event, and calls them in the order they were
 * added each time Event is called.
 */
using System.Collections.Generic;

namespace Ralbetro.Designe.EventObservers
{
    /// <summary>
    /// 送り主とイベントを受け取るオブザーバーの集まり
    /// </summary>
    public class EventObservers<T, U>
    {
        /// <summary>
        /// オブザーバー
        /// </summary>
        public delegate void Observer(T inSender, U inEvent);

        private List<Observer> m_Observers = new List<Observer>();

        /// <summary>
        /// オブザーバーを追加
        /// </summary>
        public void Add(Observer inObserver)
        {
            m_Observers.Add(inObserver);
        }

        /// <summary>
        /// 追加順に通知する（通知中の追加は次回から）
        /// </summary>
        public void Event(T inSender, U inEvent)
        {
            // Looping over a copy lets an observer add observers during notification without
            // breaking the loop. An exception from one observer stops the observers after it.
            foreach (Observer anObserver in m_Observers.ToArray())
            {
                anObserver(inSender, inEvent);
            }
        }
    }
}
