/*
 * Periodically converts trees into genki and posts an earn event. Each run adds the current tree
 * count to GoldManager and reports how many trees were gained since the previous run. The baseline
 * count is taken in the constructor, and the interval of 20 seconds is set through
 * SetTimeInterval.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Ralbetro.IO;

using Ixralin.Lib;
using Ixralin.Game.Map.Time;
using Ixralin.Game.Map.Genki;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Events;
using Ixralin.Game.Map.Animal;
using Ixralin.Game.Map.Events.Objects;

namespace Ixralin.Game.Map.Task
{
    // 得る。朝、開始
    public class EarnTask : GameTaskObject
    {
        #region メンバ
        static private readonly TimeSpan TIME = new TimeSpan(0, 0, 0, 20);
        private TimeManager m_Time;
        private GoldManager m_Gold;
        private TreeManager m_Tree;
        private EventManager m_Event;

        private int m_OldTreeNum;
        #endregion


        #region 制御
        public EarnTask(GameDevice inInit,
            TimeManager inTime,
            GoldManager inGenki,
            TreeManager inTree,
            EventManager inEvent)
            : base(inInit, 1)
        {
            m_Time = inTime;
            m_Gold = inGenki;
            m_Tree = inTree;
            m_Event = inEvent;
            m_OldTreeNum = inTree.Count();
            SetTimeInterval(TIME);
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            // 元気の作成
            int treeCounts = m_Tree.Count();

            // 木を元気に
            m_Gold.AddGenki(treeCounts);

            // 本Task
            int newTree = m_Tree.Count() - m_OldTreeNum;
            // newTree is the change since the last run. For example, 12 trees before and 15 now
            // gives 3 new trees and 15 genki; a drop in trees makes it negative.
            m_Event.AddEvent(new EventEarn(inObject, newTree, treeCounts));
            // Re-reading the count sets the baseline for the next run.
            m_OldTreeNum = m_Tree.Count();
        }
        #endregion
    }
}
