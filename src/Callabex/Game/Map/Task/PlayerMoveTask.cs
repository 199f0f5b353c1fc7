/*
 * Moves the player each frame from the arrow keys or the first pad's left stick, relative to the
 * camera. Action sums a front part and a right part, scales the sum by elapsed time, and applies
 * it only when IsMoveOK accepts the new position. The front part follows the
 * player-to-camera-target direction. The right part crosses that direction with camera up. Both
 * parts pass through IKOrg.CalcDelGravity with the player's normal. While no input is held, the
 * player's latitude is saved, and Kei flips the movement sign once the current latitude has the
 * opposite sign.
 */
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Soldier;
using Ralbetro.Maths;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Maths.Picking;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using Callabex.Game.Map.Camera;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Task
{
    public class PlayerMoveTask : GameTaskObject
    {
        private SoldierManager m_Soldier;
        private GroundHitter m_Hitter;
        /// <summary>
        /// Latitude saved on the last frame with no input. Kei compares against it.
        /// </summary>
        private float m_Nutorial;

        private PlanetManager m_PlanetManager;
        private CameraManager m_Camera;

        private static readonly TimeSpan TIME = new TimeSpan(0, 0, 0, 20);

        private Vector3 UP_VEC = new Vector3(0, 0, -1);
        private Vector3 RIGHT_VEC = new Vector3(1, 0, 0);

        private const float MOVE_SCALE = 0.01f;
        public PlayerMoveTask(SoldierManager inSoldier, GroundHitter inHitter, PlanetManager inPlanetManager, CameraManager inCameraManager, GameDevice inInit)
            : base(inInit, 1)
        {
            m_Camera = inCameraManager;
            m_Soldier = inSoldier;
            m_Hitter = inHitter;
            m_PlanetManager = inPlanetManager;

        }
        /// <summary>
        /// True when no arrow key and none of the four pad buttons is held and the left stick is
        /// at rest.
        /// </summary>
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

            // Holding Select, Start, Circle or Batu counts as input even with the stick at rest.
            // Such frames then produce a zero move and do not refresh m_Nutorial.
            if (pad.IsDown(XButton.Select) ||
                pad.IsDown(XButton.Start) ||
                pad.IsDown(XButton.Circle) ||
                pad.IsDown(XButton.Batu) ||
                pad.GetPos(XDir.Left) != Vector2.Zero)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keyboard overrides the stick and gives full magnitude. Up wins if both Up and Down are
        /// held. Otherwise the left stick's Y on pad 0 is used, which is 0 at rest.
        /// </summary>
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

            return inDevice.XInput().GetPos(0, XDir.Left).Y ;
        }

        /// <summary>
        /// Same pattern as PosZ on the horizontal axis, with Right winning over Left.
        /// </summary>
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

           return  inDevice.XInput().GetPos(0, XDir.Left).X;
        }

        private Vector3 FrontDir(GameDevice inObject)
        {
            Vector3 target = m_Camera.CalcResetAt();

            Vector3 playerPos = m_Soldier.GetPlayerPos();

            Vector3 cameraToTarget = Vector3.Normalize(target - playerPos);

            Vector3 moveVec = IKOrg.CalcDelGravity(m_Soldier.GetPlayerPos(), cameraToTarget,
              m_Soldier.GetPlayer().GetNormal());

            return moveVec * PosZ(inObject);
        }

        private Vector3 RightDir(GameDevice inObject)
        {
            Vector3 target = m_Camera.CalcResetAt();

            Vector3 playerPos = m_Soldier.GetPlayerPos();


            Vector3 up = inObject.Graphics().GetCameraView().GetUp();

            // The cross product of the forward direction with the camera's up vector gives the
            // sideways axis for left and right input.
            Vector3 cross = Vector3.Cross(Vector3.Normalize(target - playerPos), up);

            Vector3 moveVec = IKOrg.CalcDelGravity(m_Soldier.GetPlayerPos(), cross,
             m_Soldier.GetPlayer().GetNormal());

            return moveVec * PosX(inObject);

        }

        /// <summary>
        /// Returns 1 while the player's latitude sign matches the saved m_Nutorial, otherwise -1.
        /// For example, if the stick was released at latitude 10 and held input carries the player
        /// to -2, moves reverse until input is released again. Zero counts as non-positive on both
        /// sides.
        /// </summary>
        private float Kei(GameDevice inDevice)
        {
            Vector3 playerPos = m_Soldier.GetPlayerPos();
            float lati =  m_PlanetManager.GetEarth().Latitude(playerPos);

            if (lati >0 == m_Nutorial > 0)
            {
                return 1;
            }
            else
            {
                return -1;
            }


        }

        /// <summary>
        /// Projects both the camera target and the candidate position onto the ground. It accepts
        /// the move only if they stay at least 5 units apart, so the player cannot step within 5
        /// units of the ground point under the camera target.
        /// </summary>
        private bool IsMoveOK(Vector3 inNewPos)
        {
            Vector3 earth = m_PlanetManager.GetEarth().GetCenter();

           
            Vector3 newFront = m_Hitter.GroundHit(true, true, m_Camera.CalcResetAt()).GetHitTrans();
            Vector3 newTrans = m_Hitter.GroundHit(true, true, inNewPos).GetHitTrans();

            return Vector3.Distance(newTrans, newFront) >= 5f;
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            Vector3 nowTrans = m_Soldier.GetPlayerPos();

            if (IsNutorial(inObject))
            {
                // Idle frames only save the latitude; no move is made.
                m_Nutorial = m_PlanetManager.GetEarth().Latitude(nowTrans);
                return;
            }

            float mul = Kei(inObject);

            // Scaled by elapsed milliseconds × 0.01. For example, a 16 ms frame moves 0.16 times
            // the summed direction vector.
            Vector3 vec = mul * (FrontDir(inObject) + RightDir(inObject)) * (float)inTime.TotalMilliseconds * MOVE_SCALE;

            Vector3 nextPos = vec + m_Soldier.GetPlayerPos();

            if (IsMoveOK(nextPos))
            {
                m_Soldier.GetPlayer().SetTrans(nextPos);
                // Facing changes only on a non-zero move, so a frame with no motion keeps the last
                // purpose direction.
                if (vec != Vector3.Zero)
                {
                    m_Soldier.GetPlayer().SetPurposeDir(vec);
                }
                
            }
        }
    }
}
