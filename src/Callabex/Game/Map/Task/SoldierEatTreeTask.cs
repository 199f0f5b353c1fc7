/*
 * Lets hungry non-player soldiers eat trees they are touching. Each Action groups the current
 * trees by the ground they stand on with FinderOnGround, then walks every soldier. A soldier
 * searches the grounds in the manager's order and eats the first tree whose transformed bounding
 * sphere intersects its own. The eaten tree is disposed and the soldier's power is raised, at most
 * one tree per soldier per call. The base task's interval is one second.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// 兵士が木を喰う
    /// </summary>
    public class SoldierEatTreeTask : GameTaskObject
    {
        /// <summary>
        /// インターバル
        /// </summary>
        private static TimeSpan INTERVAL = new TimeSpan(0, 0, 1);

        /// <summary>
        /// 兵士
        /// </summary>
        private SoldierManager m_SoldierManager;
        /// <summary>
        /// 地面
        /// </summary>
        private GroundManager m_GroundManager;
        /// <summary>
        /// 木
        /// </summary>
        private TreeManager m_TreeManager;

        /// <summary>
        /// Used only to build the FinderOnGround that groups trees by ground.
        /// </summary>
        private GroundHitter m_Hitter;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit"></param>
        /// <param name="inSoldier"></param>
        /// <param name="inGround"></param>
        /// <param name="inTree"></param>
        public SoldierEatTreeTask(GameDevice inInit, GroundHitter inHiter, TreeManager inTree, GroundManager inGroundMr,
            SoldierManager inSoldier)
            : base(inInit, (int)GamePriority.SOLDIER_LIFE_DOWN )
        {
            this.m_SoldierManager = inSoldier;
            this.m_GroundManager = inGroundMr;
            this.m_TreeManager = inTree;
            this.m_Hitter = inHiter;
            base.SetTimeInterval(INTERVAL);
        }
        #region 兵士が食べる
        /// <summary>
        /// 植物探し
        /// </summary>
        /// <param name="inTrees"></param>
        /// <param name="inSoldier"></param>
        /// <returns></returns>
        private TreeObject FindPlantObject(List<TreeObject> inTrees, SoldierObject inSoldier)
        {
            foreach (TreeObject plant in inTrees)
            {
                // The first intersecting tree in list order is taken, not the nearest one.
                if (plant.GetTransformedSphere().Intersects(
                    inSoldier.GetTransformedSphere()))
                {
                    return plant;
                }
            }
            return null;
        }

        /// <summary>
        /// 一人
        /// </summary>
        /// <param name="inSoldier"></param>
        private void ActionOne(SoldierObject inSoldier, Dictionary<GroundBase,List<TreeObject>> inTrees )
        {
            // 満腹なら何もしない。プレイヤーは食べない
            if (inSoldier.GetPower() == inSoldier.GetMaxPower() || inSoldier.GetIsPlayer())
            {
                return;
            }
            foreach (GroundBase ground in m_GroundManager.Gets())
            {
                // The dictionary indexer throws KeyNotFoundException if the finder's result lacks
                // any ground that the ground manager returns, so every ground must have an entry,
                // even an empty list.
                TreeObject find = FindPlantObject(inTrees[ground], inSoldier);
                if (find != null)
                {
                    // 触れている木を一本食べて満タンになる
                    find.Dispose();
                    // Adds the full maximum rather than only the missing amount; for power 3 of 10
                    // this passes 10.
                    inSoldier.AddPower(inSoldier.GetMaxPower());
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // A new finder each call, so the grouping reflects trees added or disposed since the
            // previous call.
            FinderOnGround<TreeObject> finder = new FinderOnGround<TreeObject>(m_Hitter , m_TreeManager, m_GroundManager);
            Dictionary<GroundBase, List<TreeObject>> trees = finder.Find(inTime);
            foreach (SoldierObject soldier in this.m_SoldierManager.Gets())
            {
                ActionOne(soldier, trees);
            }
        }
    }
}
