/*
 * Each Action scans the trees for one in the FIRED state and, if one is found, queues an
 * EventEmergency at that tree's position, carrying the soldier manager and ground hitter. The
 * constructor sets the task's interval to TIME, one second.
 */
using System;

using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Events.Objects;
using Ixralin.Game.Map.Events;
using Ixralin.Game.Map.Tree;
using Ixralin.Lib.Maths;
using Ixralin.Game.Map.Tree.TreeStates;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Map.Task
{
	public class FireChekerTask : GameTaskObject
	{
		private EventManager m_Event;
		private TreeManager m_Tree;
		private SoldierManager m_Soldier;
		private GroundHitter m_Hitter;

		public FireChekerTask(GameDevice inInit, GroundHitter inHitter,EventManager inEvent, TreeManager inTree, SoldierManager inSoldier)
			:base(inInit)
		{
			m_Soldier = inSoldier;
			m_Tree = inTree;
			m_Event = inEvent;
			m_Hitter = inHitter;
			SetTimeInterval(TIME);
		}

		/// <summary>
		/// Returns the first burning tree in m_Tree order, or null, so at most one tree is reported
		/// per Action even when several are burning.
		/// </summary>
		private TreeObject FindFireTree()
		{
			foreach (var tree in m_Tree.Gets())
			{
				if (tree.GetTreeState() == TreeState.FIRED)
				{
					return tree;
				}
			}

			return null;
		}

		/// <summary>
		/// Static, so it is initialised before any constructor reads it even though it is declared
		/// further down.
		/// </summary>
		static readonly TimeSpan TIME = new TimeSpan(0, 0, 1);

		public override void Action(TimeSpan inTime, GameDevice inObject)
		{
			var tree = FindFireTree();
			if(tree != null)
			{
				m_Event.AddEvent(new EventEmergency(inObject, tree.GetTrans(), m_Soldier, m_Hitter));
			}
		}
	}
}
