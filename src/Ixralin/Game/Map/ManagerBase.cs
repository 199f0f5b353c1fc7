/*
 * Base for task objects that own a set of map materials of one type and expose them only as a
 * read-only collection through Gets.
 */
using System.Collections.ObjectModel;

namespace Ixralin.Game.Map
{    
    /// <summary>
    /// マップ上の色々なものを管理するクラス
    /// </summary>
    public abstract class ManagerBase<T>: GameTaskObject where T: MaterialBase
    {
        public ManagerBase(GameDevice inInit, int inPriority)
            :base(inInit, inPriority)
        {
        }

        /// <summary>
        /// 管理しているものを返すメソッド
        /// </summary>
        /// <returns></returns>
        public abstract ReadOnlyCollection<T> Gets();
    }
}
