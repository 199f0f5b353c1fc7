/*
 * Once per one-second interval, lets MARTIAN soldiers eat ANIMAL soldiers they touch. Action asks
 * FinderOnGround to group soldiers by ground. For each soldier, ActionOne skips every non-martian
 * and searches each ground's list for the first animal whose transformed bounding sphere
 * intersects the martian's. A hit disposes the animal and restores the martian's HP to its
 * maximum, with at most one meal per martian per run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

using Ralbetro.IO.Time;

using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Map.Task
{
    // 兵士に食べさせる
    public class SoldierEatSoldierTask : GameTaskObject
    {
        #region メンバ
        private SoldierManager m_SoldierManager;
        private GroundManager m_GroundManager;
        private GroundHitter m_Hitter;

        static private TimeSpan INTERVAL = new TimeSpan(0, 0, 1);
        #endregion


        #region 制御
        public SoldierEatSoldierTask(GameDevice inInit,
                GroundHitter inHiter,
                GroundManager inGroundMr,
                SoldierManager inSoldier)
            : base(inInit, (int)GamePriority.SOLDIER_LIFE_DOWN)
        {
            m_SoldierManager = inSoldier;
            m_GroundManager = inGroundMr;
            m_Hitter = inHiter;

            SetTimeInterval(INTERVAL);
        }

        // 自分が当たっている動物との当たり判定
        private SoldierBase FindPlantObject(List<SoldierBase> inAnimals, SoldierBase inMartian)
        {
            foreach (var thisPlant in inAnimals)
            {
                if (thisPlant.GetCharacter() == SoldierCharacter.ANIMAL)
                {
                    BoundingSphere sphere0 = thisPlant.GetTransformedSphere();
                    BoundingSphere sphere1 = inMartian.GetTransformedSphere();
                    if (sphere0.Intersects(sphere1))
                    {
                        return thisPlant;
                    }
                }
            }
            return null;
        }

        // 処理その１
        private void ActionOne(SoldierBase inMartian, Dictionary<GroundBase, List<SoldierBase>> inAnimals)
        {
            if (inMartian.GetCharacter() != SoldierCharacter.MARTIAN)
            {
                return;
            }

            // 動物の判定
            foreach (var thisGround in m_GroundManager.Gets())
            {
                // The grouping must hold a list for every ground returned by Gets(); a missing key
                // makes the dictionary indexer throw KeyNotFoundException.
                SoldierBase find = FindPlantObject(inAnimals[thisGround], inMartian);
                if (find != null)
                {
                    find.Dispose();
                    inMartian.SetThisHP(inMartian.GetMaxHP());
                    return;
                }
            }
        }

        // タスク
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            var finder = new FinderOnGround<SoldierBase>(m_Hitter, m_SoldierManager, m_GroundManager);
            var groundCandiates = finder.Find(inTime);

            // 処理
            foreach (var thisSoldier in m_SoldierManager.ToArray())
            {
                // The loop runs over a ToArray copy, so disposing soldiers inside ActionOne does
                // not change the sequence being enumerated.
                ActionOne(thisSoldier, groundCandiates);
            }
        }
        #endregion
    }
}
