/*
 * Tree state while a tornado carries the tree. A TornadeAction is created from the tree's matrix
 * when the state begins. Each Action asks it for the next position from the tree's current one and
 * moves the tree there. When it returns null, the tree is disposed instead.
 */
using System;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Game.Map.Task;
using Ixralin.Game.Map.Utils;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Asset.Model;
using Ixralin.Game.Map.WeatherEvents;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    public class TreeTornadeState : TreeStateBase
    {
        #region メンバ
        private const string DIING_KEY = "Model/Object/TreeFired";
        private TreeObject m_Tree;
        private TornadeAction m_Tornade;
        #endregion


        #region メソッド
        public TreeTornadeState(TreeObject inTree)
        {
            m_Tree = inTree;
            // The tornado motion starts from the tree's matrix as it is when this state is
            // created.
            m_Tornade = new TornadeAction(inTree.GetMatrix());
        }

        public override TreeState GetState()
        {
            return TreeState.TORNADE;
        }

        public override string GetModelFile()
        {
            return DIING_KEY;
        }


        public override void Action(System.TimeSpan inTime, GameDevice inDevice)
        {
            var trans = m_Tornade.Action(inTime, m_Tree.GetTrans());
            // A null position ends the motion. The tree is disposed, and the base Action still
            // runs afterward.
            if (trans == null)
            {
                m_Tree.Dispose();
            }
            else
            {
                m_Tree.SetTrans(trans.Value);
            }
            base.Action(inTime, inDevice);
        }
        #endregion
    }
}
