/*
 * Shared countdown for stop states: Action subtracts game time, and when the remaining time falls
 * below zero it calls OnTimerEnd and restarts from the stored length.
 */
using System;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Strong;
using Callabex.Game.Soldier.AI.Weak;

namespace Callabex.Game.Soldier.AI.Base
{
    //Stopを共通化クラス
    #region -- AIStopBase --
    public abstract class AIStopBase : AIBase
    {
        #region -- 変数 --
        private TimeSpan m_ThisTime;
        private TimeSpan m_MaxTime;
        #endregion

        #region -- 公開変数 --
        public AIStopBase()
        {
            // The default wait is one second; SetThisTime replaces both the length and the
            // remaining time.
            SetThisTime(new TimeSpan(0, 0, 0, 1));
        }
        //**必ずタイマー終了でインスタンスを変化してください!!
        protected abstract void OnTimerEnd(SoldierObject inSoldier, GroundHitter inHitter);
        public void SetThisTime(TimeSpan inTime)
        {
            m_MaxTime = inTime;
            m_ThisTime = inTime;
        }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice)
        {
            m_ThisTime -= inGameTime;
            // Strictly below zero: with a one-second wait and 0.4-second frames the time goes 1.0,
            // 0.6, 0.2, -0.2, so OnTimerEnd fires on the third frame.
            if (m_ThisTime < TimeSpan.Zero)
            {
                OnTimerEnd(inSoldier,inDevice.Hitter());
                // If this instance stays in use after OnTimerEnd, the countdown repeats from the
                // full length.
                m_ThisTime = m_MaxTime;
            }
        }
        public override float GetPopNum(SoldierObject inSoldier)
        {
            return inSoldier.GetFreeRadius();
        }
        #endregion
    }
    #endregion
}
