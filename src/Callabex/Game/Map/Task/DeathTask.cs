/*
 * Runs a scheduled death check over the soldiers. Soldiers from Gets(true) whose power has reached
 * 0 or below get 100 power added and are sent back to their start position. If that soldier is the
 * player, the camera is reset as well. Soldiers from Gets(false) at 0 or below are disposed
 * instead.
 */
using System;

using Callabex.Game.Map;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Camera;

namespace Callabex.Game.Map.Task
{
    public class DeathTask : GameTaskObject
    {
        private CameraManager m_Camera;
        private SoldierManager m_Soldier;

        /// <summary>
        /// 死亡時のフレイムの読み込み
        /// </summary>
        /// <param name="inDevice">GameDevice</param>
        /// <param name="inCamera">CameraManager</param>
        /// <param name="inSoldier">SoldierManager</param>
        public DeathTask( GameDevice inDevice, CameraManager inCamera, SoldierManager inSoldier )
            : base( inDevice, 25 )
        {
            m_Camera = inCamera;
            m_Soldier = inSoldier;
        }

        /// <summary>
        /// Overrid.
        /// GameLib.Game.GameTask.GameTaskObject
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inObject">GameDevice</param>
        public override void Action( TimeSpan inTime, GameDevice inObject )
        {
            // Revive pass: power is restored and position reset rather than removing the soldier.
            foreach ( SoldierObject soldier in m_Soldier.Gets(true) )
            {

                //体力が0になったとき
                if ( soldier.GetPower() <= 0 )
                {
                    //体力を回復させる
                    soldier.AddPower( 100 );
                    //開始位置へとワープ
                    soldier.SetTrans( soldier.GetStartTrans() );

                    //プレイヤーならば
                    if ( soldier.GetIsPlayer() )
                        m_Camera.Reset();
                }
            }

            // Second pass over Gets(false): here a soldier at 0 power or below is disposed instead
            // of revived.
            foreach ( SoldierObject soldier in m_Soldier.Gets(false) )
            {
                if ( soldier.GetPower() <= 0 )
                    soldier.Dispose();
            }
            
            // The base task update runs after both passes.
            base.Action( inTime, inObject );
        }
    }
}
