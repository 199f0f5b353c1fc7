/*
 * Makes trees fire at soldiers and removes bullets that have flown too far. Each Action picks one
 * tree at random and finds the soldier closest to it by squared distance. It adds a bullet at the
 * tree heading toward that soldier, then disposes every bullet more than 100 units from where it
 * started. The task's interval is set to one second on the base class.
 */
using Callabex.Game.Map.Tree;
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Game.Map.Bullet;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// 木→兵士へ攻撃
    /// </summary>
    public class BulletMakeTask : GameTaskObject
    {
        /// <summary>
        /// 直線距離で
        /// </summary>
        private const float MAX_LENGTH = 100f;

        /// <summary>
        /// 木
        /// </summary>
        private TreeManager m_Tree ;
        /// <summary>
        /// 弾
        /// </summary>
        private BulletManager m_Bullet ;
        /// <summary>
        /// ランダム
        /// </summary>
        private Random m_Random;
        /// <summary>
        /// 兵士
        /// </summary>
        private SoldierManager m_Soldier;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDevice"></param>
        /// <param name="inTreeManager"></param>
        /// <param name="inSoldier"></param>
        /// <param name="inBullet"></param>
        public BulletMakeTask(GameDevice inDevice, TreeManager inTreeManager, SoldierManager inSoldier , BulletManager inBullet)
            : base(inDevice , (int)GamePriority.BULLET_MAKE )
        {
            this.m_Bullet = inBullet;
            this.m_Tree = inTreeManager;
            this.m_Random = new Random();
            this.m_Soldier = inSoldier;
            this.SetTimeInterval(new TimeSpan(0, 0, 1));
        }

        /// <summary>
        /// 一番近い兵士
        /// </summary>
        /// <param name="inTree"></param>
        /// <returns></returns>
        private SoldierObject FindNetNearSoldier(TreeObject inTree)
        {
            // Starting at float.MaxValue means the first soldier always becomes the candidate;
            // with no soldiers the method returns null.
            float nearst = float.MaxValue;
            SoldierObject retObject = null;
            foreach (SoldierObject soldier in m_Soldier.Gets(true))
            {
                // Squared distance orders soldiers the same as true distance and skips the square
                // root.
                float dis = Vector3.DistanceSquared(soldier.GetTrans(), inTree.GetTrans());
                // Strict comparison keeps the earlier soldier when two are equally near.
                if (dis < nearst)
                {
                    nearst = dis;
                    retObject = soldier;
                }
            }
            return retObject;
        }

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inObject"></param>
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            //Bullet
            if (m_Tree.Count() == 0)
            {
                // Returning here also skips the old-bullet cleanup below, so with no trees no
                // bullets are removed on this call.
                return;
            }
            // Next(n) yields 0 to n-1, so the index is always valid for the tree list; the check
            // above keeps Get from being called on an empty one.
            int indexNumber = m_Random.Next(m_Tree.Count());
            TreeObject tree = m_Tree.Get(indexNumber);
            #region Sol
            SoldierObject soldierObject = FindNetNearSoldier(tree);
            if (soldierObject != null)
            {
                Vector3 treeVector = tree.GetTrans();
                Vector3 soldierVector = soldierObject.GetTrans();
                // A soldier standing exactly on the tree gives a zero vector, which Normalize
                // would turn into NaN components; this return also skips cleanup.
                if (treeVector == soldierVector)
                {
                    return;
                }
                Vector3 dir = soldierVector - treeVector;
                // For a tree at (0,0,0) and a soldier at (3,4,0), dir becomes (0.6,0.8,0).
                dir.Normalize();
                m_Bullet.AddObject(treeVector, dir);
                // The base Action runs only when a bullet was actually fired.
                base.Action(inTime, inObject);
            }
            #endregion
            #region 古い物は消す
            Finder finder = new Finder();
            foreach (BulletObject removeObj in m_Bullet.FindAll(finder.IsCompare))
            {
                removeObj.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// 古い弾探し
        /// </summary>
        private class Finder
        {
            /// <summary>
            /// 発射位置から離れすぎたか
            /// </summary>
            /// <param name="inBullet"></param>
            /// <returns></returns>
            public bool IsCompare(BulletObject inBullet)
            {
                float dis = Vector3.DistanceSquared(inBullet.GetStartTrans(), inBullet.GetTrans());
                // 10000 is 100 squared, so a bullet 99 units from its start (9801) is kept and one
                // 101 units away (10201) is disposed.
                return (dis > 10000f);
            }
        }
    }
}
