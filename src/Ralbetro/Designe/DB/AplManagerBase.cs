/*
 * Base for managers that hold loaded records. Derived classes expose the original records and the
 * records they hand out, and these helpers build ID lookups and copies.
 */
using System.Collections.Generic;

namespace Ralbetro.Designe.DB
{
    /// <summary>
    /// 読み込んだデータを持つマネージャーの基底。渡すものはすべて複製なので、呼び出し側が変えても元は変わらない。
    /// </summary>
    /// <typeparam name="T">元データ</typeparam>
    /// <typeparam name="U">取得するデータ</typeparam>
    public abstract class AplManagerBase<T, U>
        where T : AplRecordBase
        where U : AplRecordBase
    {
        public abstract List<T> ToOrgData();

        public abstract List<U> Gets();

        /// <summary>
        /// IDの表を作る。IDが重なれば例外。
        /// </summary>
        protected Dictionary<int, V> CreateHashDictionary<V>(List<V> inList) where V : AplRecordBase
        {
            Dictionary<int, V> result = new Dictionary<int, V>();
            foreach (V data in inList)
            {
                // Dictionary.Add throws ArgumentException on a repeated ID, so two records that
                // share an ID fail here instead of one replacing the other.
                result.Add(data.GetID(), data);
            }
            return result;
        }

        protected List<V> CloneList<V>(List<V> inList) where V : AplRecordBase
        {
            // Each element goes through its own XML round trip, so the returned list and its
            // records are separate from inList.
            return inList.ConvertAll(data => (V)data.Clone());
        }

        /// <summary>
        /// IDのデータの複製。無いIDはKeyNotFoundException。
        /// </summary>
        protected V CloneHash<V>(Dictionary<int, V> inHash, int inID) where V : AplRecordBase
        {
            V data;
            if (!inHash.TryGetValue(inID, out data))
            {
                throw new KeyNotFoundException(typeof(V).Name + " のIDがないよ " + inID);
            }
            return (V)data.Clone();
        }

        /// <summary>
        /// 全データをDB全体と照らし合わせる
        /// </summary>
        public void Check(SukDBBase inDB)
        {
            // Records are checked in list order, and checking stops at the first one whose Check
            // throws.
            foreach (T data in ToOrgData())
            {
                data.Check(inDB);
            }
        }
    }
}
