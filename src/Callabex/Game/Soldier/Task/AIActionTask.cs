/*
 * Steps every soldier's AI each run, feeding it nearby enemies first. Trees and soldiers are
 * grouped by the ground they stand on. A flying soldier looks at all trees and soldiers. A
 * grounded soldier with a known ground looks only at that ground's groups. If an enemy is close
 * enough, the soldier's AI gets OnPlayerNear. AIAction then runs for every soldier, whether or not
 * it had a ground.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Task;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Soldier.Task
{
    public class AIActionTask : GameTaskObject
    {
        private TimeIntervalChecker m_Checker;
        public static readonly TimeSpan CHECK_MAX_TIME = new TimeSpan( 0, 0, 0, 0, 400 );
        public static readonly TimeSpan TIME_INTERVAL = new TimeSpan( 0, 0, 0, 0, 200 );

        private AIDevice m_Device;


        public AIActionTask( GameDevice inInit, AIDevice inDevice )
            : base( inInit, (int)GamePriority.ARMY_AI )
        {
            m_Checker = new TimeIntervalChecker( CHECK_MAX_TIME );
            m_Device = inDevice;
        }

        /// <summary>
        /// Keeps the soldiers on the other side: those whose GetIsFriend differs from inSoldier's.
        /// </summary>
        static private List<SoldierObject> GetXORArmys( SoldierObject inSoldier, ReadOnlyCollection<SoldierObject> inSoldiers )
        {
            bool soldierFriend = !inSoldier.GetIsFriend();

            List<SoldierObject> soldiers = new List<SoldierObject>();
            foreach ( SoldierObject item in inSoldiers )
                if ( item.GetIsFriend() == soldierFriend )
                    soldiers.Add( item );

            return soldiers;
        }

        static public SoldierObject GetNearEnemy( SoldierObject inPlayer, ReadOnlyCollection<SoldierObject> inSoldiers )
        {
            SoldierObject validSoldier = null;
            // Starts at 10 against squared distance, so only enemies closer than about 3.16 units
            // count; the nearest wins, earlier ones win ties, and null means none qualified.
            float length = 10.0f;

            foreach ( SoldierObject item in GetXORArmys( inPlayer, inSoldiers ) )
            {
                float len = Vector3.DistanceSquared( item.GetTrans(), inPlayer.GetTrans() );

                //計算の結果、敵軍との距離が前の値より低かった場合
                if ( length > len )
                {
                    length = len;
                    validSoldier = item;
                }
            }

            return validSoldier;
        }

        /// <summary>
        /// function : 兵を含むリストを探す
        /// </summary>
        /// <param name="inSoldier">兵</param>
        /// <param name="inSoldiers">地面ごとの兵群</param>
        /// <returns>兵を含むリスト</returns>
        private List<SoldierObject> Find( SoldierObject inSoldier, Dictionary<GroundBase, List<SoldierObject>> inSoldiers )
        {
            // Returns the first group that holds the soldier, or a new empty list if none does.
            foreach ( var item in inSoldiers.Values )
                if ( item.Contains( inSoldier ) )
                    return item;

            //無かったら、空のリストを返す
            return new List<SoldierObject>();
        }

        /// <summary>
        /// 何らかのアクションを指定します
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inLap">GameDevice</param>
        public override void Action( TimeSpan inTime, GameDevice inLap )
        {
            //木からGround.
            FinderOnGround<TreeObject> treeIO =
                new FinderOnGround<TreeObject>( m_Device.Hitter(), m_Device.Tree(), m_Device.Hitter().GetGroundManager() );

            //兵からGround.
            FinderOnGround<SoldierObject> soldierIO =
                new FinderOnGround<SoldierObject>( m_Device.Hitter(), m_Device.Soldier(), m_Device.Hitter().GetGroundManager() );

            //地面と連携した木リストを入れる
            Dictionary<GroundBase, List<TreeObject>> groundOnOtherTrees = treeIO.Find( inTime );

            //地面と連携した兵隊リストを入れる
            Dictionary<GroundBase, List<SoldierObject>> groundOnOtherSoldiers = soldierIO.Find( inTime );

            // Loops over an array from ToArray rather than the live collection.
            foreach ( SoldierObject item in m_Device.Soldier().ToArray() )
            {
                GroundBase ground = soldierIO.Find(item, groundOnOtherSoldiers);
                ReadOnlyCollection<TreeObject> trees = null;
                ReadOnlyCollection<SoldierObject> others = null;

                //地面と連携した木リスト
                if ( item.GetIsFly() )
                {
                    // Flying soldiers ignore ground grouping and see every tree and soldier.
                    trees = m_Device.Tree().Gets();
                    others = m_Device.Soldier().Gets();
                }
                else if ( ground != null )
                {
                    // Grounded soldiers see only what shares their ground; with no ground found,
                    // trees stays null and the enemy check is skipped.
                    trees = groundOnOtherTrees[ ground ].AsReadOnly();
                    others = groundOnOtherSoldiers[ ground ].AsReadOnly();
                }
                
                //null以外だったら
                if ( trees != null )
                {
                    SoldierObject nearEnemy = GetNearEnemy( item, others );
                    if ( nearEnemy != null )
                    {
                        item.GetThisAI().OnPlayerNear( item, nearEnemy, m_Device.Hitter() );
                    }

                    if ( IsStartNodeOutside( item ) )
                    {
                    }
                }

                // AIAction runs for every soldier, including those that skipped the enemy check.
                item.AIAction( inTime, m_Device );
            }
        }

        public static bool IsStartNodeOutside( SoldierObject inSoldier )
        {
            // GetPopNum squared is set against squared distance from the start point; with pop
            // number 5 the limit is 25, so a soldier 6 units away (36) counts as outside.
            float minLength = ( inSoldier.GetThisAI().GetPopNum( inSoldier ) *
                inSoldier.GetThisAI().GetPopNum( inSoldier ) );

            float thisLength = Vector3.DistanceSquared( inSoldier.GetStartTrans(), inSoldier.GetTrans() );

            return minLength < thisLength;
        }
    }
}
