/*
 * Tree state for a burning tree. It shows the fired-tree model and disposes the tree once a
 * TimeOverChecker has counted 10 seconds of frame time. Base Action still runs on the frame in
 * which the tree is disposed.
 */
using System;
using Callabex.Game;
using Ralbetro.IO.Time;

namespace Callabex.Game.Map.Tree.TreeStates
{
    public class TreeDiingState : TreeStateBase
    {
        private const String DIING_KEY = "StaticModel/Object/TreeFired";
        /// <summary>
        /// Ten seconds: TimeSpan(0, 0, 10) is hours, minutes, seconds.
        /// </summary>
        private static readonly TimeSpan START_TIME = new TimeSpan(0, 0, 10);
        TreeObject m_Tree;
        private TimeOverChecker m_Over;
        public TreeDiingState(TreeObject inTree)
        {
            m_Tree=inTree;
            m_Over = new TimeOverChecker(START_TIME);
        }
        public override TreeState GetState()
        {
            return TreeState.DIING;
        }

        public override string GetModelFile()
        {
            return DIING_KEY;
        }

        public override void Action(TimeSpan inTime, GameDevice inDevice)
        {
            // Frame times passed in here count toward the 10 seconds.
            if (m_Over.Action(inTime))
            {
                m_Tree.Dispose();
            }
            base.Action(inTime, inDevice);
        }
    }
}
