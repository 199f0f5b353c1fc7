/*
 * Manages soldiers. A soldier is created with the hitter, an id and a position. AddObject sets its
 * friend flag and hitter, marks it as the player when its id equals the configured PlaySoldierID,
 * and snaps its position with CalcResetFly. Other members look soldiers up by id, filter by friend
 * flag, list the opposite side of a given soldier, pass another manager's friends to Move, and
 * remove the first soldier with an id. GetPlayerPos falls back to (20,20,20) while no player
 * exists.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Soldier
{
    /// <summary>
    /// 兵士の管理
    /// </summary>
    public class SoldierManager : ManagerBase<SoldierObject>
    {
        /// <summary>
        /// プレイヤー
        /// </summary>
        const string PLAYER_NAME = @"Model/Character/Swine";
        /// <summary>
        /// 敵
        /// </summary>
        const string ENEMY_NAME = @"Model/Character/Deer";
        /// <summary>
        /// 当たり判定道具
        /// </summary>
        GroundHitter m_Hitter;

        /// <summary>
        /// This stays null until a soldier with the configured player id is added. If several with
        /// that id are added, the last one added is stored.
        /// </summary>
        SoldierObject m_Player;

        GameDevice m_Init;

        public SoldierManager(GameDevice inInit, GroundHitter inHitter)
            : base(inInit, 1)
        {
            m_Hitter = inHitter;
            m_Init = inInit;
        }


        public SoldierObject Find(int inSoldierID)
        {
            // This returns the first soldier in Gets() order with the id, or null when none
            // matches.
            foreach (var soldier in Gets())
                if (soldier.GetSoldierID() == inSoldierID) return soldier;
            return null;
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            base.Action(inTime, inObject);
        }

        public SoldierObject GetPlayer()
        {
            return m_Player;
        }

        public Vector3 GetPlayerPos()
        {
            // This is the fallback position used while no player has been added. EventEmergency
            // and CalcLightDirTask read it each frame.
            if (m_Player == null) return new Vector3(20, 20, 20);
            return m_Player.GetTrans();
        }

        /// <summary>
        /// 兵士追加
        /// </summary>
        /// <param name="inAbsolutePos">座標</param>
        /// <param name="inID">兵士ID</param>
        /// <param name="isFriend">味方かどうか</param>
        public SoldierObject AddObject(Vector3 inAbsolutePos, int inID,bool isFriend)
        {
            SoldierObject soldier = Create(inAbsolutePos, inID);
            // The friend flag is set before the protected AddObject runs its player check and
            // position reset.
            soldier.SetIsFriend(isFriend);
            AddObject(soldier);

            return soldier;
        }

        public bool Contains(int inSoldierID)
        {
            // This returns true at the first soldier with a matching id.
            foreach (var target in m_Items.AsReadOnly()) {
                if (target.GetSoldierID() == inSoldierID) return true;
            }
            return false;
        }
        

        private SoldierObject Create(Vector3 inTrans, int inSoldierID)
        {
            return new SoldierObject(Device(), m_Hitter, inSoldierID, inTrans);
        }

        protected override void AddObject(SoldierObject inSoldier)
        {

            // The order is base registration, then the hitter, then the player check, and last the
            // position reset.
            base.AddObject(inSoldier);
            inSoldier.SetHitter(m_Hitter);
            // The soldier id is compared against the PlaySoldierID from the database config, so
            // any added soldier whose id matches becomes the player.
            if (DB().GetConfig().PlaySoldierID == inSoldier.GetSoldierID()) {
                m_Player = inSoldier;
                m_Player.SetIsPlayer(true);
            }
            inSoldier.SetTrans(inSoldier.CalcResetFly());
        }

        /// <summary>
        /// This holds one soldier id so that Compare can serve as the predicate for List.FindAll.
        /// </summary>
        class Finder
        {
            private int m_ID;
            public Finder(int inID)
            {
                m_ID = inID;
            }
            public bool Compare(SoldierObject inSoldier)
            {
                return inSoldier.GetSoldierID() == m_ID;
            }
        }
        /// <summary>
        /// 同じSoldierIDが二人存在する前提
        /// </summary>
        /// <param name="inSoldierID"></param>
        public void RemoveSoldierOne(int inSoldierID)
        {
            Finder finder = new Finder(inSoldierID);
            List<SoldierObject> findeds = m_Items.FindAll(finder.Compare);
            // Only the first match in list order is removed. When no soldier has the id, nothing
            // changes.
            if(findeds.Count != 0) m_Items.Remove(findeds[0]);
        }

        public void MoveAll(SoldierManager inOldManager)
        {
            List<SoldierObject> friends = new List<SoldierObject>();
            // Only soldiers whose friend flag is true are passed to Move, and enemies in the old
            // manager are left alone.
            foreach (var soldier in inOldManager.Gets(true))
            {
                friends.Add(soldier);
            }
            foreach (var soldier in friends)
            {
                Move(soldier);
            }
        }

        public List<SoldierObject> Gets(bool isFrend)
        {
 	        // This builds a new list in Gets() order with the soldiers whose friend flag equals
 	        // isFrend.
 	        List<SoldierObject> result = new List<SoldierObject>();
            foreach (var soldier in Gets())
                if (soldier.GetIsFriend() == isFrend) result.Add(soldier);
            return result;
        }

        public List<SoldierObject> GetXORArmys(SoldierObject inSoldier)
        {
            // This returns the opposite side of the given soldier: enemies for a friend, friends
            // for an enemy.
            return Gets(!inSoldier.GetIsFriend());
        }
    }
}
