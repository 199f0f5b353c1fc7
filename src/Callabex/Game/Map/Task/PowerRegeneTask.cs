/*
 * Restores power to every soldier on a fixed one-second interval, adding three points to each
 * soldier per run.
 */
using System;
using Callabex.Game;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// パワー回復タスク
    /// </summary>
    public class PowerRegeneTask : GameTaskObject
    {
        SoldierManager m_Soldier;
        /// <summary>
        /// Amount added to each soldier per run.
        /// </summary>
        int ADD_POWER = 3;

        /// <summary>
        /// パワー回復インターバルとかのセット
        /// </summary>
        /// <param name="inDevice">GameDevice</param>
        /// <param name="inSoldier">SoldierManager</param>
        public PowerRegeneTask( GameDevice inDevice, SoldierManager inSoldier )
            : base( inDevice )
        {
            m_Soldier = inSoldier;
            
            //遅延フレーム
            //何秒ごとに回復すれば？
            SetTimeInterval( TIME_INTERVAL );
        }

        /// <summary>
        /// GameLib.Game.GameTask.GameTaskObject 内へ実行のオーバーライド
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inObject">GameDevice</param>
        public override void Action( TimeSpan inTime, GameDevice inObject )
        {
            foreach ( var item in m_Soldier.Gets() )
            {
                item.AddPower( ADD_POWER );
            }
        }

        /// <summary>
        /// Static fields are set up before the first instance is built, so declaring this after the
        /// constructor still gives SetTimeInterval a value.
        /// </summary>
        static private TimeSpan TIME_INTERVAL = new TimeSpan( 0, 0, 1 );
    }
}
