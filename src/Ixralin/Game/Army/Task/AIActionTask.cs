/*
 * Runs as a game task that, on each Action call, groups trees and soldiers by the ground they
 * stand on, using FinderOnGround over the hitter's grounds. It then lets every soldier run its
 * AIAction against the trees and soldiers of its own ground. The static helpers are distance
 * queries for soldier AI: whether the player is inside a soldier's battle radius, the nearest
 * tree, the nearest animal soldier, and whether a soldier has moved past its pop distance from its
 * start point. Most of them compare squared distances to avoid square roots.
 */
using System;
using System.Collections.Generic;
using Ralbetro.IO.Time;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Planet;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Task;
using Ixralin.Game.Map.Sky;

namespace Ixralin.Game.Army.Task
{
    /// <summary>
    /// アーミーアクション
    /// </summary>
    public class AIActionTask : GameTaskObject
    {

        /// <summary>
        /// 前回、状態を移行した時からの経過時間をチェックするやつ
        /// </summary>
        TimeIntervalChecker m_Checker;

        /// <summary>
        ///  チェック間隔
        /// </summary>
        public static readonly TimeSpan CHECK_MAX_TIME = new TimeSpan(0, 0, 0, 0, 400);

        public static readonly TimeSpan TIME_INTERVAL = new TimeSpan(0, 0, 0, 0, 200);

        /// <summary>
        /// 兵隊マネージャー
        /// </summary>
        SoldierManager m_SoldierManager;

        /// <summary>
        /// ヒット判定
        /// </summary>
        GroundHitter m_Hitter;

        /// <summary>
        /// 木々
        /// </summary>
        TreeManager m_Tree;

        /// <summary>
        /// Passes a SystemTaskSort value to the base task as its sort key, alongside the device.
        /// </summary>
        public AIActionTask(GameDevice inInit, GroundHitter inHitter, SoldierManager inSoldierManager,TreeManager inTree)
            : base(inInit, (int)SystemTaskSort.ここだけはできるだけ先に処理する)
        {
            m_SoldierManager = inSoldierManager;
            m_Tree = inTree;

            // The checker is created with CHECK_MAX_TIME, which is 400 ms.
            m_Checker = new TimeIntervalChecker(CHECK_MAX_TIME);

            m_Hitter = inHitter;
        }


        /// <summary>
        /// Only the manager's player is tested, not every soldier. Both sides of the test are
        /// squared. Example: a battle radius of 10 gives 100; a player 9 away gives 81 &lt; 100 and
        /// is returned, while one exactly 10 away gives 100 and yields null.
        /// </summary>
        public static SoldierBase GetNearPlayer(SoldierManager inSoldierManager,SoldierBase inEnemy)
        {


            // その兵隊が攻撃対象を見ているか。
            float nearest = (inEnemy.GetBattleRadius() * inEnemy.GetBattleRadius());

            // Assumes the manager has a player; its position is read without a null check.
            SoldierBase nearobject = inSoldierManager.GetPlayer();

          float disSqrt= Vector3.DistanceSquared(nearobject.GetTrans(), inEnemy.GetTrans());


            // The comparison is strict, so a player exactly on the battle radius counts as out of
            // range.
            if (nearest > disSqrt)
            {
                return nearobject;
            }

            return null;
        }



        /// <summary>
        /// 近い植物を見つける
        /// </summary>
        /// <param name="inTime"></param>
        public static TreeObject FindNearPlant(TimeSpan inTime, SoldierBase inSoldier, List<TreeObject> inTrees)
        {

            // Linear scan that starts with a cutoff of 100000. An empty list, or one where every
            // tree is at least 100000 away, returns null. On equal distances the earlier tree wins
            // because the test is strict.
            TreeObject result=null;
            float nearest = 100000;
            foreach (TreeObject tree in inTrees)
            {

                float dis = Vector3.Distance(tree.GetTrans(), inSoldier.GetTrans());
                if( dis< nearest)
                {
                    nearest = dis;
                    result = tree;
                }
            }

            return result;
        }




        /// <summary>
        /// ソルジャーを見つける
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inSoldier"></param>
        /// <param name="inSoldiers"></param>
        /// <returns></returns>
        public static SoldierBase FindNearSoldiers(TimeSpan inTime, SoldierBase inSoldier, List<SoldierBase> inSoldiers)
        {





            // Same scan as FindNearPlant, but only soldiers whose character is ANIMAL are
            // candidates. If inSoldier itself is in the list and is an animal, its distance of 0
            // makes it the result.
            SoldierBase result = null;
            float nearest = 100000;
            foreach (SoldierBase soldier in inSoldiers)
            {
                if (soldier.GetCharacter() == SoldierCharacter.ANIMAL)
                {
                    float dis = Vector3.Distance(soldier.GetTrans(), inSoldier.GetTrans());
                    if (dis < nearest)
                    {
                        nearest = dis;
                        result = soldier;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// アクション
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Both finders are created fresh on every Action call over the hitter's current
            // grounds, so a change to the grounds is picked up on the next call.
            FinderOnGround<TreeObject> treeIO = new FinderOnGround<TreeObject>(m_Hitter, m_Tree,m_Hitter.GetGrounds());
            FinderOnGround<SoldierBase> soldierIO = new FinderOnGround<SoldierBase>(m_Hitter, m_SoldierManager, m_Hitter.GetGrounds());

            // すべての木を取得。
            Dictionary<Map.Ground.GroundBase, List<TreeObject>> groundOnOtherTrees = treeIO.Find(inTime);

            // すべての兵隊を取得。
            Dictionary<Map.Ground.GroundBase, List<SoldierBase>> groundOnOtherSoldiers = soldierIO.Find(inTime);

            // Only grounds that appear in the soldier dictionary are visited; grounds that have
            // trees but no soldiers cause no AI work.
            foreach (Map.Ground.GroundBase ground in groundOnOtherSoldiers.Keys)
            {
                // Each soldier receives the whole soldier list of its ground, and that list
                // includes the soldier itself.
                foreach (SoldierBase item in groundOnOtherSoldiers[ground])
                {
                    // groundOnOtherTrees[ground] throws if a ground with soldiers has no entry in
                    // the tree dictionary.
                    item.AIAction(inTime, groundOnOtherTrees[ground], groundOnOtherSoldiers[ground], m_SoldierManager, m_Hitter);
                }
            }
        }



        /// <summary>
        /// 開始位置を出ているか
        /// </summary>
        /// <param name="inSoldier"></param>
        /// <returns></returns>
        public static bool IsStartNodeOutside(SoldierBase inSoldier)
        {
            // ポップ距離と開始距離。
            float minLength = inSoldier.GetThisAI().GetPopNum() * inSoldier.GetThisAI().GetPopNum();
            // The pop number from the soldier's AI is squared and compared with the squared
            // distance from the start position. Example: a pop number of 5 gives 25; a soldier 6
            // away gives 36 > 25, so it returns true. At exactly 5 away the result is false.
            float thisLength = Vector3.DistanceSquared(inSoldier.GetStartTrans(), inSoldier.GetTrans());

            return minLength < thisLength;
        }
    }
}
