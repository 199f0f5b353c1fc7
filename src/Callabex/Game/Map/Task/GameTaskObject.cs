/*
 * Holds two tasks run through GameTaskObject's Action: EventActionTask does nothing per frame, and
 * CloudStateActionTask advances the state of every cloud.
 */
using System;
using Callabex.Lib.Shadow;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Task
{
    //ゲーム開始時にやるタスクをかく。
    //たとえばサウンドの開始処理とか
    #region -- EventActionTask --
    public class EventActionTask : GameTaskObject
    {
        /// <summary>
        /// Only passes the device to the base; the task keeps no state of its own.
        /// </summary>
        public EventActionTask(GameDevice inDevice) : base(inDevice)
        {
        }
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
        }
    }
    #endregion

    //雲の状態を変化させるタスク
    #region -- CloudStateActionTask --
    public class CloudStateActionTask : GameTaskObject
    {
        #region -- 変数 --
        private Cloud.CloudManager m_Cloud;
        private Weather.WetherManager m_Wether;
        #endregion

        #region -- 公開関数 --
        public CloudStateActionTask(GameDevice inDevice, Cloud.CloudManager inCloud,
            Weather.WetherManager inWether)
            : base(inDevice)
        {
            m_Cloud = inCloud;
            m_Wether = inWether;
        }
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            // Each cloud gets the frame's elapsed time and the same weather manager, in the order
            // CloudManager.Gets returns them.
            foreach (var c in m_Cloud.Gets())
            {
                c.ActionState(inTime, m_Wether);
            }
        }
        #endregion
    }
    #endregion

}
