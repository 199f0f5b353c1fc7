/*
 * Applies gravity to every tree each frame and removes trees that land on a planet or overlap
 * another tree. Action calls ActionOne for each tree. ActionOne moves the tree through
 * GravityAction, which steps it along the ground hitter's gravity and stops the step at the first
 * ground hit. A true result marks the tree for disposal, which Action carries out only after the
 * loop has finished.
 */
using System;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Planet;

namespace Ixralin.Game.Map.Task
{
    using JumpList = System.Collections.Generic.List<TreeObject>;

    /// <summary>
    /// 木に重力をかけるクラス
    /// </summary>
    public class TreeGravityTask : GameTaskObject
    {
        // 定数
        private const float FLY_SCALE = 1;							// 兵士が飛んでいくときの飛距離の倍率
        private const float GRAVITY_SCALE = 1;						// 重力の倍率
        public const float MAX_HEIGHT = 20;							// 兵士が新規に発生するときの高さ

        // クラス
        private TreeManager m_TreeManager;							// 木の管理クラス
        private GroundHitter m_Hitter;                              // 地面ヒットクラス

        /// <summary>
        /// コントラクタ
        /// </summary>
        public TreeGravityTask(TreeManager inSoldier, GroundHitter inHitter)
            : base(inSoldier.Init(), (int)GamePriority.ARMY_GRAVITY)
        {
            m_TreeManager = inSoldier;
            m_Hitter = inHitter;
        }

        /// <summary>
        /// 重力をかけた後の位置を返す
        /// </summary>
        private Vector3 GravityAction(TreeObject soldier, TimeSpan inTime)
        {
            // Gravity is scaled by elapsed milliseconds and subtracted from the position: with
            // gravity (0, 0.01, 0) and a 16 ms frame, the tree moves 0.16 units along -gravity.
            Vector3 grav = soldier.GetTrans() - m_Hitter.GetGravity(soldier.GetTrans())
                                        * (float)inTime.TotalMilliseconds;
            MyPickingResult result = m_Hitter.GroundHit(true, true, soldier.GetTrans(), grav);
            // 地面にヒットしなかった
            if (result == null)
            {
                return grav;
            }
            // ヒットした（やりすぎたので、補正する）
            else
            {
                // When the step crosses the ground, the tree goes to the hit point adjusted by
                // CalcAddEpsilon instead of to the position past the surface.
                return m_Hitter.CalcAddEpsilon(result.GetHitTrans());
            }
        }

        /// <summary>
        /// ツリ− 一つに対して重力をかける
        /// </summary>
        /// <param name="inTree">ツリ− </param>
        /// <param name="inTime">時間</param>
        /// <param name="inLap">管理クラス</param>
        /// <returns>地面にヒットしたか？</returns>
        public bool ActionOne(TreeObject inTree, TimeSpan inTime, GameDevice inLap)
        {
            // 移動前と移動後の位置
            Vector3 oldTrans = inTree.GetTrans();
            Vector3 gravTrans = GravityAction(inTree, inTime);

            // 地面ヒット判定
            MyPickingResult result = m_Hitter.GroundHit(true, true, oldTrans, gravTrans);

            // ヒットしなかった
            if (result == null)
            {
                inTree.SetTrans(gravTrans);
            }
            // ヒットした
            else
            {
                // Only a hit on a planet ends the tree; a hit on any other object leaves it at its
                // old position and goes on to the overlap check.
                if (result.GetObject() is PlanetObjectBase)
                {
                    return true;
                }
            }

            // 木同士で衝突判定
            foreach (TreeObject other in m_TreeManager.Gets())
            {
                // Each tree is tested against every other tree, so the work grows with the square
                // of the tree count; a tree never tests against itself.
                if (inTree != other)
                {
                    if (inTree.GetTransformedSphere().Intersects(other.GetTransformedSphere()))
                    {
                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// ツリーに重力をかけるクラスを実行
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inDevice)
        {
            JumpList deleteTree = new JumpList();
            foreach (TreeObject tree in m_TreeManager.Gets())
            {
                if (ActionOne(tree, inTime, inDevice))
                {
                    deleteTree.Add(tree);
                }
            }

            foreach (TreeObject tree in deleteTree)
            {
                tree.Dispose();
            }
        }
    }

}
