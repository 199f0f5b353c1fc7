/*
 * Drives the 3D camera around the player on a planet. The constructor sets up a CameraMoveTarget
 * easer and installs a 45-degree, 4:3 perspective projection with a near plane of 1 and a far
 * plane of 200. Every frame, Action eases the eye and the look-at point from their current values
 * toward targets taken from the player and from the pole of the player's hemisphere. It also
 * points up from the earth's centre toward that pole. Reset puts the view on the same targets
 * directly.
 */
using System;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Planet;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.CameraView;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Maths;
using Ixralin.Game.Map.Tree;

namespace Ixralin.Game.Map.Camera
{
    /// <summary>
    /// カメラの管理クラス
    /// </summary>
    public class CameraManager : GameTaskObject
    {
        // 定数
        private static readonly float ROTATION     = MathHelper.ToRadians(0.02f);  // 回転量
        /// <summary>
        /// Angle handed to FixMoveOnSphere in CalcTargetEye: 30.5 degrees, converted to radians.
        /// </summary>
        private static readonly float CAMERA_ROT   = MathHelper.ToRadians(30.5f);  // 回転量

        /// <summary>
        /// Velocity cap given to CameraMoveTarget together with ACC, bounding how fast the eased
        /// eye and look-at point move.
        /// </summary>
        private const float MAX_VELOCITY = 10f;                 // 最大移動量
        private static Vector3 ADD_EYE = new Vector3(0, 30, -100);
        private const float ADD_LENGTH = 70;
        /// <summary>
        /// Static initializers run in textual order, so this must stay after ADD_EYE; it evaluates
        /// to √(30²+100²) ≈ 104.4.
        /// </summary>
        private static float LENGTH = ADD_EYE.Length();
        private const float ACC = 20;


        // クラス
        private GravityCreator m_Creator;                       // 重力作成クラス
        private SoldierManager m_SoldierManager;                // 兵士クラス
        private CameraMoveTarget m_CameraMove;                  // カメラの移動制御クラス
        private CameraViewBasic m_View;	                        // 作成したビュークラス
        private PlanetManager m_Planet;                         // プラネットのクラス


        /// <summary>
        /// コントラクタ
        /// </summary>
        public CameraManager(GameDevice inInit, SoldierManager inArmy, PlanetManager inPlanet, GravityCreator inCreator)
            : base(inInit, (int)GamePriority.CAMERA_MOVE)
        {
            m_Planet        = inPlanet;
            m_SoldierManager    = inArmy;
            m_Creator       = inCreator;

            m_View = new CameraViewBasic();


            // 特定物を追いかけるカメラをセット
            m_CameraMove = new CameraMoveTarget();
            m_CameraMove.SetAcc(ACC);
            m_CameraMove.SetMaxVelocity(MAX_VELOCITY);
            m_CameraMove.SetDistanceBound(1);

            //透視投影変換
            ICameraProj proj = new CameraProj3D(
                (float)Math.PI / 4,
                4.0f / 3.0f,
                1.0f,
                200f);

            // プロジェクション作成
            inInit.Graphics().SetCameraProj( proj );
        }

        public ICameraView GetCameraView()
        {
            return m_View;
        }

        public void Reset()
        {
            // Sets eye, look-at and up straight to their targets, so later Action calls ease from
            // there rather than from wherever the view was.
            m_View.SetEye(CalcResetEye());
            m_View.SetAt(CalcResetAt());
            m_View.SetUp(CalcUp());
        }

        public Vector3 CalcResetEye()
        {
            SoldierBase player = m_SoldierManager.GetPlayer();

            // addEye points from the player toward the pole, and addAt from the earth's centre
            // toward the pole. The eye ends 60 units behind the player, on the side away from the
            // pole, and 30 units further along the pole axis.
            Vector3 addEye = Vector3.Normalize(CalcResetAt() - player.GetTrans());
            Vector3 addAt = Vector3.Normalize(CalcResetAt() - m_Planet.GetEarth().GetCenter());

            return m_SoldierManager.GetPlayer().GetTrans() - addEye * 60 + addAt * 30;
        }

        // 目的地のアイを計算する
        private Vector3 CalcEye(TimeSpan inTime)
        {
            Vector3 forcus = CalcResetEye();
            // CameraMoveTarget advances from the current eye toward the target by the elapsed
            // time, so the camera trails behind and catches up instead of jumping.
            return m_CameraMove.Action(m_View.GetEye(), inTime, forcus);
        }

        // プレイヤーを追従するカメラのアイを計算する
        public static Vector3 CalcTargetEye(Vector3 inPlayer, Vector3 inDir, Vector3 inPlanet)
        {
            FixMoveOnSphere ctrl = new FixMoveOnSphere();
            ctrl.SetSphereCenter(inPlanet);
            ctrl.SetAxis(inDir);
            Vector3 pos = ctrl.Action(inPlayer, CAMERA_ROT); // カメラを正しいところへ設置する

            // 外側にはみ出し部分
            float planetBand = Vector3.Distance(pos, inPlanet);        // プレイヤーと地球の距離
            // Keeps the direction from the planet centre but adds ADD_LENGTH to the distance: at
            // distance 100 the scale is 1.7, putting the result 170 from the centre.
            float bandScale = (ADD_LENGTH + planetBand) / planetBand;  // プレイヤーからみて、地球より遠くに配置するための倍率を計算
            return inPlanet + (pos - inPlanet) * bandScale;
        }

        /// <summary>
        /// アットを計算
        /// </summary>
        private Vector3 CalcAt(TimeSpan inTime)
        {
            Vector3 forcus = CalcResetAt();
            return m_CameraMove.Action(m_View.GetAt(), inTime, forcus);
        }

        public Vector3 Kyoku()
        {
            // A latitude above zero picks the north pole; zero or below picks the south, so a
            // player exactly on the equator uses the south pole.
            if (m_Planet.GetEarth().Latitude(m_SoldierManager.GetPlayer().GetTrans()) > 0)
            {
                return m_Planet.GetNorth().GetTrans();
            }
            else
            {
                return m_Planet.GetSouth().GetTrans();
            }
        }

        public Vector3 CalcResetAt()
        {
            return Kyoku();
        }

        /// <summary>
        /// 上ベクトルを求める
        /// </summary>
        private Vector3 CalcUp()
        {
            // Up is the unnormalized centre-to-pole vector, so it flips when Kyoku switches poles
            // as the player crosses the equator.
            return Kyoku() - m_Planet.GetEarth().GetCenter();
        }

        /// <summary>
        /// アクション
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            m_View.SetEye(CalcEye(inTime));
            m_View.SetAt(CalcAt(inTime));
            m_View.SetUp(CalcUp());
        }
    }
}
