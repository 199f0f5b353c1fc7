/*
 * Prepares a small on-screen tree counter: a 15x15 tree icon sprite created from the DB at (400,
 * 10) and a shadowed number string placed beside it. The constructor does all of the setup,
 * storing the TreeManager alongside the two drawables.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Tree
{
    // カウンタ
    public class TreeCounter : GameTaskObject
    {
        #region メンバ
        private const string FONT = "Font/Small";

        private static readonly Microsoft.Xna.Framework.Vector2 TREE_POS = new Microsoft.Xna.Framework.Vector2(400, 10);
        private static readonly Microsoft.Xna.Framework.Vector2 TREE_SIZE = new Microsoft.Xna.Framework.Vector2(15, 15);
        /// <summary>
        /// NUM_POS sits 30 to the right of TREE_POS, which leaves a gap of 15 after the 15-wide
        /// icon.
        /// </summary>
        private static readonly Microsoft.Xna.Framework.Vector2 NUM_POS = new Microsoft.Xna.Framework.Vector2(430, 10);

        private TreeManager m_Tree;

        // それぞれ
        private DrawSprite m_Sprite;
        private DrawShadowString m_Num;
        #endregion

        #region 制御
        public TreeCounter(TreeManager inTree,
            GameDevice inInit)
            : base(inInit)
        {
            m_Tree = inTree;

            m_Sprite = inInit.DB().CreateSprite("Item/Tree");
            m_Sprite.SetPos(TREE_POS);
            m_Sprite.SetSize(TREE_SIZE);

            m_Num = new DrawShadowString(inInit.Graphics(), FONT);
            m_Num.SetPos(NUM_POS);
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
        }
        #endregion
    }
}
