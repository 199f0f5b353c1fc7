using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Game.Map.Cloud;
using Callabex.Game.Map.Weather.Falls;

namespace Callabex.Game.Map.Weather
{
    /// <summary>
    /// 雲作成
    /// </summary>
    public class CloudCreateTask : GameTaskObject
    {
        /// <summary>
        /// 最大雲数
        /// </summary>
        private const int MAX_CLOUD = 5;

        /// <summary>
        ///雲マネージャ
        /// </summary>
        private CloudManager m_CloudManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit"></param>
        /// <param name="inCloud"></param>
        public CloudCreateTask(GameDevice inInit, CloudManager inCloud)
            : base(inInit, 27)
        {
            this.m_CloudManager = inCloud;
            // Task order 27; every 2 seconds at most one cloud is added, up to MAX_CLOUD.
            this.SetTimeInterval(new TimeSpan(0, 0, 2));
        }

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Once 5 clouds exist no more are made until the count drops.
            if (m_CloudManager.Count() < MAX_CLOUD)
            {
                 m_CloudManager.AddObject();
            }
        }
    }
}
