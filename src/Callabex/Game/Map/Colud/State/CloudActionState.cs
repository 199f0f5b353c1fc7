/*
 * Gives a cloud in its active state a randomly chosen weather and then times that state out. A
 * weighted table of weather kinds is filled at construction. OnCreate picks an entry from it,
 * registers the new weather with the manager and attaches it to the cloud. Each Action call feeds
 * the frame time to a five-second checker, and when that checker fires the cloud is moved to a new
 * CloudWaitState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralbetro.IO.Time;
using Ralbetro.Maths;
using Callabex.Game.Map.Cloud;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Weather;

namespace Callabex.Game.Map.Colud.State
{
    /// <summary>
    /// 白雲時のステート
    /// </summary>
    public class CloudActionState : CloudStateBase
    {
        #region //////// 静的メンバ ////////

        //最大持続時間
        static private TimeSpan MAX_TIME = new TimeSpan( 0, 0, 5 );

        /// <summary>
        /// Ratios are entry counts in m_Table: with 100, 0 and 0 the table holds 100 RAIN entries
        /// and nothing else, so every pick yields rain.
        /// </summary>
        private const int RAIN_RATIO = 100;
        private const int THUNDER_RATIO = 0;
        private const int TORNADE_RATIO = 0;
        #endregion

        TimeOverChecker m_Checker;
        //乱数生成クラス
        MyRandom m_Random;

        List<WetherEnum> m_Table;

        public CloudActionState()
        {
            m_Random = new MyRandom();
            m_Checker = new TimeOverChecker( MAX_TIME );
            m_Table = new List<WetherEnum>();
            AddRandomWether( RAIN_RATIO, WetherEnum.RAIN );
            AddRandomWether( THUNDER_RATIO, WetherEnum.THUNDER );
            AddRandomWether( TORNADE_RATIO, WetherEnum.TORNADE );
        }

        /// <summary>
        /// Appends inNum copies of the enum; a count of zero or less adds nothing.
        /// </summary>
        private void AddRandomWether( int inNum, WetherEnum inEnum )
        {
            for ( int i = 0; i < inNum; i++ )
                m_Table.Add( inEnum );
        }
        
        /// <summary>
        /// The index from IntVal selects a table entry, so each kind's chance follows its share of
        /// entries.
        /// </summary>
        private WetherBase GetRandomWeather( WetherManager inWether )
        {
            //乱数を取り出す
            int enumindex = m_Random.IntVal( m_Table.Count );

            // The manager both builds and registers the weather, so it is tracked there as well as
            // on the cloud.
            return inWether.AddObject( m_Table[ enumindex ] );
        }
        
        public override void OnCreate( CloudObject inCloud, WetherManager inWether )
        {
            //ランダムな天気を追加
            inCloud.SetWether( GetRandomWeather( inWether ) );

            // The base handler runs after the cloud already carries its new weather.
            base.OnCreate( inCloud, inWether );
        }

        /// <summary>
        /// function : Overrid.
        /// このクラスの更新
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inCloud">雲</param>
        /// <param name="inWether">天候管理クラス</param>
        public override void Action( TimeSpan inTime, CloudObject inCloud, WetherManager inWether )
        {
            //時間切れによって
            if ( m_Checker.Action( inTime ) )
                //決められた性質にする
                inCloud.SetCloudState( new CloudWaitState() );
        }
    }
}
