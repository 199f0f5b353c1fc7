/*
 * The default tree state. It holds the owning tree and a one-hour timer. Action feeds elapsed time
 * to the timer and moves the tree to DIING once the timer reports true. Fire moves it to FIRED and
 * a tornado to TORNADE. Every switch goes through the tree's SetNowState, so the tree's changer
 * performs the transition.
 */
using System;
using Ralbetro.IO.Time;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Tree.TreeStates
{
    public class TreeNormalState : TreeStateBase
    {
        private TreeObject m_TreeObject;

        private static readonly TimeSpan DIE_START_TIME = new TimeSpan(1, 0, 0);
        private TimeOverChecker m_TimeOver;

        public TreeNormalState(TreeObject inTree)
        {
            m_TreeObject = inTree;
            m_TimeOver = new TimeOverChecker(DIE_START_TIME);
        }

        public override TreeState GetState()
        {
            return TreeState.NORMAL;
        }

        public override void Action(TimeSpan inTime, GameDevice inDevice)
        {
            if (m_TimeOver.Action(inTime))
            {
                m_TreeObject.SetNowState(TreeState.DIING);
            }
        }

        public override void OnFire()
        {
            m_TreeObject.SetNowState(TreeState.FIRED);
        }

        public override void OnTornade()
        {
            m_TreeObject.SetNowState(TreeState.TORNADE);
        }

    }
}
