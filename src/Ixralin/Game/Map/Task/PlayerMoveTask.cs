/*
 * Moves the player across the planet surface using the arrow keys or the left stick of pad 0. When
 * no input is held, an Action only stores the player's current latitude. Otherwise it builds a
 * forward part and a right part; both start from the direction from the player toward the camera's
 * reset point, are adjusted by IKOrg.CalcDelGravity with the player's normal, and are scaled by
 * input, frame time and 0.01. The step is multiplied by +1 or -1, depending on whether the current
 * latitude is on the same side of zero as the stored one. The move is applied only when IsMoveOK
 * accepts the new position, and a non-zero step also becomes the player's purpose direction.
 */
using Ixralin.Game.Map.Camera;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Maths;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using System;
using System.Threading.Tasks;

namespace Ixralin.Game.Map.Task
{
    /// <summary>
    /// 自分の位置を更新する
    /// </summary>
    public class PlayerMoveTask:GameTaskObject
    {
        private static readonly TimeSpan TIME = new TimeSpan(0, 0, 0, 20);
        private const float MOVE_SCALE = 0.01f;

        private Vector3 UP_VEC = new Vector3(0, 0, -1);
        private Vector3 RIGHT_VEC = new Vector3(1, 0, 0);

        private SoldierManager m_Soldier;
        private GroundHitter m_Hitter;
        /// <summary>
        /// This is the latitude recorded on the most recent frame with no input. It starts at 0,
        /// which Kei treats as the non-positive side.
        /// </summary>
        private float m_Nutorial;
        private PlanetManager m_PlanetManager;
        private CameraManager m_Camera;

        //-------------------------------------------------------------------
        /// <summary>
        /// 初期化
        /// </summary>
        //-------------------------------------------------------------------
        public PlayerMoveTask(SoldierManager inSoldier, GroundHitter inHitter, PlanetManager inPlanetManager,CameraManager inCameraManager, GameDevice inInit):
            base(inInit, 1)
        {
            m_Camera = inCameraManager;
            m_Soldier = inSoldier;
            m_Hitter = inHitter;
            m_PlanetManager = inPlanetManager;
        }
        
        //-------------------------------------------------------------------
        /// <summary>
        /// 動いていないかどうか
        /// </summary>
        //-------------------------------------------------------------------
        private bool IsNutorial(GameDevice inDevice)
        {
            KeyboardManager key = inDevice.Keyboard();
            XInput pad = inDevice.XInput().GetJoy(0);
            if (key.IsDown(Keys.Up) ||
                key.IsDown(Keys.Down) ||
                key.IsDown(Keys.Left) ||
                key.IsDown(Keys.Right))
            {
                return false;
            }
            if (pad.IsDown(XButton.B) ||
                pad.IsDown(XButton.X) ||
                pad.IsDown(XButton.Y) ||
                pad.IsDown(XButton.A) ||
                inDevice.XInput().GetPos(0, XDir.Left) != Vector2.Zero)
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Ｚ方向に動いた
        /// </summary>
        //--------------------------------------------------------------
        private float PosZ(GameDevice inDevice)
        {
            if (inDevice.Keyboard().IsDown(Keys.Up))
            {
                return 1;
            }
            if (inDevice.Keyboard().IsDown(Keys.Down))
            {
                return -1;
            }
            return inDevice.XInput().GetPos(0, XDir.Left).Y;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Ｘ方向に動いた
        /// </summary>
        //--------------------------------------------------------------
        private float PosX(GameDevice inDevice)
        {
            if (inDevice.Keyboard().IsDown(Keys.Right))
            {
                return 1;
            }
            if (inDevice.Keyboard().IsDown(Keys.Left))
            {
                return -1;
            }
            return inDevice.XInput().GetPos(0, XDir.Left).X;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// 前の方角
        /// </summary>
        //--------------------------------------------------------------
        private Vector3 FrontDir(GameDevice inObject)
        {
            Vector3 targetPosition = m_Camera.CalcResetAt();
            Vector3 playerPosition = m_Soldier.GetPlayer().GetTrans();

            Vector3 cameraToTarget = Vector3.Normalize(targetPosition - playerPosition);//カメラの映している方角
            Vector3 calcGravity = IKOrg.CalcDelGravity(m_Soldier.GetPlayer().GetTrans(), cameraToTarget, m_Soldier.GetPlayer().GetNormal());
            return calcGravity * PosZ(inObject);
        }

        //--------------------------------------------------------------
        /// <summary>
        /// 右前の方角
        /// </summary>
        //--------------------------------------------------------------
        private Vector3 RightDir(GameDevice inObject)
        {
            Vector3 targetPosition = m_Camera.CalcResetAt();
            Vector3 playerPosition = m_Soldier.GetPlayer().GetTrans();

            Vector3 cameraToTarget = Vector3.Normalize(targetPosition - playerPosition);//カメラの映している方角
            Vector3 cameraUp = inObject.Graphics().GetCameraView().GetUp();
            Vector3 cross = Vector3.Cross(cameraToTarget, cameraUp);
            Vector3 calcGravity = IKOrg.CalcDelGravity(m_Soldier.GetPlayer().GetTrans(), cross, m_Soldier.GetPlayer().GetNormal());
            return calcGravity * PosX(inObject);
        }

        /// <summary>
        /// 軽度
        /// </summary>
        private float Kei(GameDevice inDevice)
        {
            Vector3 pos = m_Soldier.GetPlayer().GetTrans();
            float lati = m_PlanetManager.GetEarth().Latitude(pos);

            return ((lati > 0) == (m_Nutorial > 0)) ? 1 : -1;
        }

        /// <summary>
        /// 移動していいかどうか
        /// </summary>
        private bool IsMoveOK(Vector3 inNewPos)
        {
            Vector3 planetO = m_PlanetManager.GetEarth().GetCenter();
            Vector3 oldPos = m_Hitter.GroundHit(true, true, m_Camera.CalcResetAt()).GetHitTrans();
            Vector3 newPos = m_Hitter.GroundHit(true, true, inNewPos).GetHitTrans();

            float distance = Vector3.Distance(newPos, oldPos);
            return distance >= 5f;
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// 行動
        /// </summary>
        //-------------------------------------------------------------------
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            Vector3 pos = m_Soldier.GetPlayer().GetTrans();
            if (IsNutorial(inObject))
            {
                // A frame with no input only refreshes the stored latitude and returns, so
                // position and purpose direction are left unchanged.
                m_Nutorial = m_PlanetManager.GetEarth().Latitude(pos);
                return;
            }
            float kei = Kei(inObject);

            // The step length scales with frame time. Full forward input over a 16 ms frame gives
            // 16 × 0.01 = 0.16 times the combined direction, before the ±1 factor.
            Vector3 upDown = kei * (FrontDir(inObject) + RightDir(inObject)) * (float)inTime.TotalMilliseconds * MOVE_SCALE;
            Vector3 addPos = upDown + m_Soldier.GetPlayer().GetTrans();

            if (IsMoveOK(addPos))
            {
                m_Soldier.GetPlayer().SetTrans(addPos);
                // A zero step keeps the previous purpose direction, for example when only a pad
                // button is held.
                if (upDown != Vector3.Zero)
                {
                    m_Soldier.GetPlayer().SetPurposeDir(upDown);
                }
            }
        }
    }
}
