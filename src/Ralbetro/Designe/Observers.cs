/*
 * Holds a list of single-value observers and calls each one, in the order added, whenever Event is
 * called.
 */
using System.Collections.Generic;

namespace Ralbetro.Designe
{
    /// <summary>
    /// 値を一つ受け取るオブザーバーの集まり
    /// </summary>
    public class Observers<T>
    {
        /// <summary>
        /// オブザーバー
        /// </summary>
        public delegate void Observer(T inValue);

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
        public void Event(T inValue)
        {
            // The loop runs over a copy, so observers added during notification are first called
            // on the next Event. An observer added twice is called twice.
            foreach (Observer anObserver in m_Observers.ToArray())
            {
                anObserver(inValue);
            }
        }

        /// <summary>
        /// 通知中にオブザーバーが増減しても安全に通知する（Eventと同じ）
        /// </summary>
        public void EventAsync(T inValue)
        {
            // Runs synchronously on the calling thread and does exactly what Event does.
            Event(inValue);
        }
    }
}
