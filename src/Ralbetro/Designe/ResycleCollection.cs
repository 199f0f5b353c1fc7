/*
 * Pools a fixed set of instances given at construction. New moves one from the free list to the
 * in-use list, and Remove or RemoveAll move them back. No instances are ever created, so New
 * returns null once all of them are in use.
 */
using System;
using System.Collections.Generic;

namespace Ralbetro.Designe
{
    /// <summary>
    /// 決まった数のインスタンスを使い回す入れ物
    /// </summary>
    public class ResycleCollection<T> where T : class
    {
        private List<T> m_Frees;
        private List<T> m_Items;

        /// <summary>
        /// 使い回すインスタンスを渡す（最初はすべて未使用）
        /// </summary>
        public ResycleCollection(IEnumerable<T> inItems)
        {
            m_Frees = new List<T>(inItems);
            m_Items = new List<T>();
        }

        /// <summary>
        /// 未使用のものを一つ使用中にする。空きがなければnull
        /// </summary>
        public T New()
        {
            if (m_Frees.Count == 0)
            {
                return null;
            }
            // Takes from the front of the free list, while freed items join its back, so a freed
            // instance is reused last.
            T anItem = m_Frees[0];
            m_Frees.RemoveAt(0);
            m_Items.Add(anItem);
            return anItem;
        }

        /// <summary>
        /// 使用中のもの
        /// </summary>
        public IEnumerable<T> GetItems()
        {
            // Returns the live in-use list, so calling New or Remove while enumerating it throws.
            // Iterate over a copy from FindAll when removing items.
            return m_Items;
        }

        /// <summary>
        /// 使用中で条件に合うもの
        /// </summary>
        public List<T> FindAll(Predicate<T> inMatch)
        {
            return m_Items.FindAll(inMatch);
        }

        /// <summary>
        /// 使用中のものを未使用に戻す
        /// </summary>
        public void Remove(T inItem)
        {
            // An object that is not in use, including one that was never in the pool, is ignored
            // and never enters the free list.
            if (m_Items.Remove(inItem))
            {
                m_Frees.Add(inItem);
            }
        }

        /// <summary>
        /// すべて未使用に戻す
        /// </summary>
        public void RemoveAll()
        {
            m_Frees.AddRange(m_Items);
            m_Items.Clear();
        }
    }
}
