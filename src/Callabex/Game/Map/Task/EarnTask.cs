/*
 * Pays gold once every 20 seconds in proportion to how many trees exist. The interval is set in
 * the constructor through SetTimeInterval. Each run adds the current tree count to the gold
 * manager and records that count for comparison on the next run.
 */
using System;
using System.Linq;
using Callabex.Game;
using Callabex.Game.Time;
using Callabex.Game.Gold;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// 獲得クエストタスク
    /// </summary>
    public class EarnTask: GameTaskObject
    {
        //何秒ごとに？
        static readonly TimeSpan TIME = new TimeSpan( 0, 0, 0, 20 );
        
        private TimeManager m_Time;
        private Gold.GoldManager m_Gold;
        private Tree.TreeManager m_Tree;

        /// <summary>
        /// Tree count as of the previous run; it starts at the count seen at construction.
        /// </summary>
        private int m_OldTreeNum;

        /// <summary>
        /// マネージャのセット
        /// </summary>
        /// <param name="inInit">GameDevice</param>
        /// <param name="inTime">TimeManager</param>
        /// <param name="inGenki">GenkiManager</param>
        /// <param name="inTree">TreeManager</param>
        public EarnTask( GameDevice inInit, TimeManager inTime, GoldManager inGenki, TreeManager inTree )
            : base( inInit, 1 )
        {
            m_Time = inTime;
            m_Gold = inGenki;
            m_Tree = inTree;

            m_OldTreeNum = inTree.Count();

            //タスクの遅延時間をセット
            SetTimeInterval( TIME );
        }

        /// <summary>
        /// GameLib.Game.GameTask.GameTaskObject 内への実行のオーバーライド
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inObject">GameDevice</param>
        public override void Action( TimeSpan inTime, GameDevice inObject )
        {
            int treeCounts = m_Tree.Count();
            // Income equals the tree count: with 12 trees, AddGenki(12) is called this run.
            m_Gold.AddGenki( treeCounts );

            int diff = m_Tree.Count() - m_OldTreeNum;
            // Keeps the count for the next run, so the difference measures growth between runs.
            m_OldTreeNum = m_Tree.Count();
        }
    }
}
