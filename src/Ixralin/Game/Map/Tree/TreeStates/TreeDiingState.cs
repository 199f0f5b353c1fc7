/*
 * The burning-down state of a tree: it reports DIING, supplies the fired tree model, and disposes
 * the tree once its TimeOverChecker, created with 10 seconds, reports that time is over.
 */
using System;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    public class TreeDiingState : TreeStateBase
    {
        private const string DIING_KEY = "Model/Object/TreeFired";

        private TreeObject m_Tree;

        private static readonly TimeSpan START_TIME = new TimeSpan(0, 0, 10);

        private TimeOverChecker m_Over;

        public TreeDiingState(TreeObject inTree)
        {
            m_Tree = inTree;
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
            if (m_Over.Action(inTime) == true)
            {
                // 火を消す
                m_Tree.Dispose();
            }

            // The base Action still runs in the same call even after the tree has been disposed.
            base.Action(inTime, inDevice);
        }
    }
}
