/*
 * Once per one-second interval, lets hungry soldiers eat trees they touch. Action groups trees by
 * ground through FinderOnGround, and that one dictionary is shared by every soldier in the run.
 * ActionOne skips a soldier at full HP or with the PLAYER character. Any other soldier searches
 * the grounds in order for the first tree whose transformed sphere intersects its own.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Ralbetro.IO.Time;

using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Tree;

namespace Ixralin.Game.Map.Task
{
    // 兵士を食べさせる
    public class SoldierEatTreeTask : GameTaskObject
    {
        #region メンバ
        private SoldierManager m_SoldierManager;
        private GroundManager m_GroundManager;
        private TreeManager m_TreeManager;
        private GroundHitter m_Hitter;

        static private TimeSpan INTERVAL = new TimeSpan(0, 0, 1);
        #endregion


        #region 制御
        public SoldierEatTreeTask(GameDevice inInit,
                GroundHitter inHiter,
                TreeManager inTree,
                GroundManager inGroundMr,
                SoldierManager inSoldier)
            : base(inInit, (int)GamePriority.SOLDIER_LIFE_DOWN)
        {
            m_SoldierManager = inSoldier;
            m_GroundManager = inGroundMr;
            m_TreeManager = inTree;
            m_Hitter = inHiter;

            SetTimeInterval(INTERVAL);
        }

        // 自分が当たっているプランとの当たり判定
        private TreeObject FindPlantObject(List<TreeObject> inTrees, SoldierBase inSoldier)
        {
            foreach (var thisPlant in inTrees)
            {
                if (thisPlant.GetTransformedSphere().Intersects(inSoldier.GetTransformedSphere()))
                {
                    return thisPlant;
                }
            }
            return null;
        }

        // 処理その１
        private void ActionOne(SoldierBase inSoldier, Dictionary<GroundBase, List<TreeObject>> inTrees)
        {
            // Only HP exactly equal to max counts as full; any lower value, e.g. 7 of 10, lets the
            // soldier look for a tree.
            if (inSoldier.GetThisHP() == inSoldier.GetMaxHP())
            {
                // 満腹なら何もしない
            }
            else
            {
                // Player soldiers never eat trees here, whatever their HP.
                if (inSoldier.GetCharacter() == SoldierCharacter.PLAYER)
                {
                    return;
                }

                // 植物の判定
                foreach (var thisGround in m_GroundManager.Gets())
                {
                    // Every ground from Gets() needs a list in the dictionary, or the indexer
                    // throws KeyNotFoundException.
                    TreeObject find = FindPlantObject(inTrees[thisGround], inSoldier);
                    if (find != null)
                    {
                        // The eaten tree is disposed, taken out of this tick's list so no other
                        // soldier eats it, and HP refills to max. The break keeps it to one tree
                        // per soldier per tick.
                        find.Dispose();
                        inTrees[thisGround].Remove(find);
                        inSoldier.SetThisHP(inSoldier.GetMaxHP());
                        break;
                    }
                }
            }
        }

        // タスク
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            var finder = new FinderOnGround<TreeObject>(m_Hitter, m_TreeManager, m_GroundManager);
            var trees = finder.Find(inTime);

            foreach (var thisSoldier in m_SoldierManager.Gets())
            {
                // Soldiers are handled in the order Gets() returns them, so when two touch the
                // same tree the earlier one eats it.
                ActionOne(thisSoldier, trees);
            }
        }
        #endregion
    }
}
