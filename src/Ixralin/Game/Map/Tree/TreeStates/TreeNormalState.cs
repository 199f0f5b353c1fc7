/*
 * The normal state of a tree. It shows the normal tree model and moves the tree to the dying state
 * once the checker reports that one hour has passed. Fire and tornado switch the tree to their own
 * states at once.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    public class TreeNormalState : TreeStateBase
    {
		private static readonly TimeSpan DIE_START_TIME = new TimeSpan(1, 0, 0);

		private const String NORMAL_KEY = "Model/Object/TreeNormal";
		private TreeObject m_TreeObject;
		private TimeOverChecker m_TimeOver;

        public TreeNormalState(TreeObject inTree)
        {
            this.m_TreeObject = inTree;
			this.m_TimeOver = new TimeOverChecker(DIE_START_TIME);
        }

        public override TreeState GetState()
        {
			return TreeState.NORMAL;
        }

        public override string GetModelFile()
        {
			return NORMAL_KEY;
        }

        public override void Action( System.TimeSpan inTime, GameDevice inDevice)
        {
			if (this.m_TimeOver.Action(inTime))
			{
				// The base Action still runs for this frame after the state is switched.
				this.m_TreeObject.SetNowState(TreeState.DIING);
			}
			base.Action(inTime, inDevice);
        }

		public override void OnFire()
		{
			this.m_TreeObject.SetNowState( TreeState.FIRED);
		}

		public override void OnTornade()
		{
			this.m_TreeObject.SetNowState( TreeState.TORNADE);
		}
    }
}
