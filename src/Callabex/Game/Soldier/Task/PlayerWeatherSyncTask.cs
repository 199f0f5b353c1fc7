/*
 * Keeps each soldier's attached weather at the soldier's position. Soldiers with no weather are
 * skipped. For the player, it also runs the weather's PlayerTask, and any item that returns is
 * passed on to the player's tornado item event.
 */
using System;
using System.Linq;

using Callabex.Game.Map.Weather;
using Callabex.Game;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Build;
using Callabex.Game.Map.Item;

namespace Callabex.Game.Soldier.Task
{
    public class PlayerWeatherSyncTask : GameTaskObject
    {
        private SoldierManager m_Soldiers;
        private BuildManager m_Build;

        public PlayerWeatherSyncTask( GameDevice inInit, SoldierManager inArmy, BuildManager inBuild )
            : base( inInit, (int)GamePriority.PLAYER_SYNC )
        {
            m_Soldiers = inArmy;
            m_Build = inBuild;
        }

        public override void Action( TimeSpan inTime, GameDevice inLap )
        {
            SoldierObject soldier;
            WetherBase wether;
            ItemObjectBase item;

            // Walks the array from ToArray by index.
            var copySoldier = m_Soldiers.ToArray();
            for ( int i = 0; i < copySoldier.Length; i++ )
            {
                soldier = copySoldier[ i ];
                wether = soldier.GetWether();

                //天候情報が空ならば入らない
                if ( wether != null )
                {
                    //位置情報更新
                    wether.SetTrans( soldier.GetTrans() );

                    //プレイヤーならば
                    if ( soldier.GetIsPlayer() )
                    {
                        // A null result means no item this run, so the tornado item event only
                        // fires when PlayerTask returns one.
                        item = wether.PlayerTask( inTime, soldier, m_Soldiers, m_Build );
                        if ( item != null )
                            soldier.Item().GetTornadeGetItem().Event( item );
                    }
                }
            }
        }
    }
}
