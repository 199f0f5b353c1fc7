/*
 * The tree state used while a tornado carries a tree. The TornadeAction is created from the tree's
 * matrix when the state is built. Each frame it yields the tree's next position, and once it
 * yields none the tree is disposed. The state uses the fired tree model.
 */
using System;

using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Utils;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.ModelCreator;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Shadow.Objects;
using Ralbetro.IO.Time;
using Callabex.Game;

namespace Callabex.Game.Map.Tree.TreeStates {

	public class TreeTornadeState : TreeStateBase {
		private const String DIING_KEY = "StaticModel/Object/TreeFired";
		private TreeObject m_Tree;
		private TornadeAction m_Tornade;

		public TreeTornadeState(TreeObject inTree) {
			m_Tree = inTree;
			m_Tornade = new TornadeAction(inTree.GetMatrix());
		}

		public override TreeState GetState() {
			return TreeState.TORNADE;
		}

		public override String GetModelFile() {
			return DIING_KEY;
		}

		public override void Action(TimeSpan inTime, GameDevice inDevice) {
			Vector3? trans = m_Tornade.Action(inTime, m_Tree.GetTrans());
			if(!trans.HasValue) {
				m_Tree.Dispose();
			} else {
				m_Tree.SetTrans(trans.Value);
			}
			base.Action(inTime, inDevice);
		}
	}
}
