/*
 * Represents a cloud on a sphere around the planet. The constructor picks a random start
 * orientation, derives a nearby end orientation, and places the cloud at the start, 20 units
 * beyond the earth's radius around the earth centre. Per-tick behaviour is delegated to a
 * swappable CloudStateBase through ActionState. ActionState calls the state's OnCreate while the
 * state reports IsInit, and calls its Action otherwise. Action queues the shadow model for drawing
 * and moves any attached weather to the cloud's position. The cloud disposes any weather it
 * replaces, and a dispose callback clears the reference.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Shadow.Objects;
using Callabex.Lib.Asset.Item;
using Ralbetro.Designe.Task;
using Ralbetro.Designe.EventObservers;
using Callabex.Lib.Maths;
using Ralbetro.Maths;
using Callabex.Game.Map.Colud.State;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Weather;

namespace Callabex.Game.Map.Cloud
{
    /// <summary>
    /// 雲の実装
    /// </summary>
    public class CloudObject : IKRadianOnGround
    {
        private const string NORMAL_KEY = "StaticModel/Weather/Cloud";

        // 影表示用モデル
        private DrawShadowStatic m_ShadowModel;

        // 大きさ
        private static Vector3 SCALE = new Vector3(1, 1, 1);
        private GameDevice m_Device;
        /// <summary>
        /// Neither start nor end is reassigned after the constructor; the end is derived from the
        /// start there.
        /// </summary>
        private YawRollPitch m_Start;

        /// <summary>
        /// Null when no weather is attached or after the attached one has been disposed.
        /// </summary>
        private WetherBase m_Wether;
        private YawRollPitch m_End;
        private MyRandom m_Random;
        private PlanetManager m_Planet;
        private GroundHitter m_Hitter;
        /// <summary>
        /// Running total kept by AddTime; it starts at TimeSpan.Zero, the default for the field.
        /// </summary>
        private TimeSpan m_ThisTime;

        private CloudStateBase m_State;
        public CloudObject(GameDevice inInit,GroundHitter inHitter, PlanetManager inPlanet)
            : base(inInit, 41, Vector3.One, inHitter)
        {
            m_Hitter = inHitter;
            m_Planet = inPlanet;
            m_Device = inInit;
            // m_Creator is the hitter that GetMatrix and SetNewModel pass to m_CloudMatrix.Create.
            m_Creator = inHitter;
            m_ShadowModel = new DrawShadowStatic(Graphics(), NORMAL_KEY);

            
            m_Random = new MyRandom();

            m_Start = YawRollPitch.Random();
            // The end is computed from the start, so the start must be picked first.
            m_End = GetEndYaw(m_Start);

            // Each cloud begins in the wait state, and ActionState gives it OnCreate while it
            // reports IsInit.
            m_State = new CloudWaitState();

            // The cloud is placed at the start orientation using CalcPos.
            SetTrans(CalcPos(m_Start));
        }
        /// <summary>
        /// クラウドステート
        /// </summary>
        /// <param name="inState"></param>
        public void SetCloudState(CloudStateBase inState)
        {
            m_State = inState;
        }
        /// <summary>
        /// クラウドステートの行動
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inWether"></param>
        public void ActionState(TimeSpan inTime,WetherManager inWether)
        {
            // A state is set up with this cloud and the weather manager through OnCreate before
            // its Action is ever called.
            if (m_State.IsInit())
            {
                m_State.OnCreate(this, inWether);
            }
            else
            {
                m_State.Action(inTime, this, inWether);
            }
        }
        /// <summary>
        /// 天気を変える
        /// </summary>
        /// <param name="inWether"></param>
        public void SetWether(WetherBase inWether)
        {
            // The previous weather is disposed even when the new value is null, so SetWether(null)
            // detaches and disposes the current weather.
            if (m_Wether != null)
            {
                m_Wether.Dispose();
            }

            // The new weather is stored only after the old one is disposed, and the old one's
            // dispose callback clears m_Wether.
            m_Wether = inWether;
            if (m_Wether != null)
            {
                // 天気消えたらなくして
                m_Wether.AddDisposeEvent(OnDisposeWether);
            }
        }
        /// <summary>
        /// 天気が消えました
        /// </summary>
        /// <param name="inWether"></param>
        /// <param name="inEvent"></param>
        private void OnDisposeWether(TaskObject<GameDevice> inWether, TaskEvent inEvent)
        {
            // Clearing the reference stops Action from moving weather that has already been
            // disposed.
            m_Wether = null;
        }

        /// <summary>
        /// スタート時点のYaw
        /// </summary>
        /// <returns></returns>
        public YawRollPitch GetStart()
        {
            return m_Start;
        }
        /// <summary>
        /// エンド時点のYaw
        /// </summary>
        /// <returns></returns>
        public YawRollPitch GetEnd()
        {
            return m_End;
        }
        /// <summary>
        /// 時間を足す
        /// </summary>
        /// <param name="inAddTime">足す時間</param>
        /// <returns>足した後のいま</returns>
        public TimeSpan AddTime(TimeSpan inAddTime)
        {
            // Accumulates from zero, so adding 0.5 s twice returns 1 s. Nothing in this class
            // resets the total.
            m_ThisTime += inAddTime;
            return m_ThisTime;
        }
        /// <summary>
        /// 現在位置の計算
        /// </summary>
        /// <param name="inYaw"></param>
        /// <returns></returns>
        public Vector3 CalcPos(YawRollPitch inYaw)
        {
            // The cloud flies 20 units above the earth's radius.
            float nRadi = (m_Planet.GetEarth().GetRadius() + 20);

            Matrix nMatrix = inYaw.CreateMatrix();

            // Rotates the straight-up offset by the orientation and adds the earth centre. With
            // radius 100 and an identity matrix, the result is the centre plus (0, 120, 0).
            return Vector3.Transform(new Vector3(0, nRadi, 0),
                nMatrix) + m_Hitter.GetEarthCenter();
        }
        /// <summary>
        /// スタート地点から終地点を出す
        /// </summary>
        /// <param name="inStart"></param>
        /// <returns></returns>
        private YawRollPitch GetEndYaw(YawRollPitch inStart)
        {
            // Yaw and roll offsets are requested with bounds of -30 and +30 degrees, converted to
            // radians (about ±0.524).
            float nYaw = m_Random.DoubleArray(MathHelper.ToRadians(-30),MathHelper.ToRadians( 30));
            float nRoll = m_Random.DoubleArray(MathHelper.ToRadians(-30), MathHelper.ToRadians(30));
            // Pitch gets no offset, so the end keeps the start's pitch.
            float nPitch = 0;

            return new YawRollPitch(nYaw + inStart.Yaw,nRoll + inStart.Roll,nPitch + inStart.Pitch);
        }
        /// <summary>
        /// ワールド行列の呼びだし
        /// </summary>
        protected override void UpdateWorld()
        {
            // Copies the base-built world matrix into the shadow model, so drawing and
            // GetTransformedSphere use the current transform.
            m_ShadowModel.SetWorldMatrix(CreateMatrix());

        }
        /// <summary>
        /// 地面だよ
        /// </summary>
        /// <returns></returns>
        public bool IsGround()
        {
            return true;
        }
        /// <summary>
        /// 破棄
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        /// <summary>
        /// 新しいモデルの設定
        /// </summary>
        /// <param name="inFilePath"></param>
        protected void SetNewModel(string inFilePath)
        {
            // The model is replaced unconditionally and placed right away with the current matrix.
            m_ShadowModel = new DrawShadowStatic(m_Device.Graphics(), inFilePath);
            m_ShadowModel.SetWorldMatrix(m_CloudMatrix.Create(m_Creator));
        }
        /// <summary>
        /// 当たり判定を返す
        /// </summary>
        /// <returns></returns>
        public override BoundingSphere GetTransformedSphere()
        {
            // The hit sphere comes from whichever shadow model is current, so it changes when
            // SetNewModel installs another one.
            return m_ShadowModel.GetTransformedSphere();
        }
        /// <summary>
        /// 行列を返す
        /// </summary>
        /// <returns></returns>
        public Matrix GetMatrix()
        {
            return m_CloudMatrix.Create(m_Creator);
        }
        /// <summary>
        /// ポジションを返す
        /// </summary>
        /// <returns></returns>
        public override Vector3 GetTrans()
        {
            return m_CloudMatrix.GetTrans();
        }
        /// <summary>
        /// 影モデルを返す
        /// </summary>
        /// <returns></returns>
        public DrawStaticModel GetShadowModel()
        {
            return m_ShadowModel;
        }
        /// <summary>
        /// クラウドの行動
        /// </summary>
        /// <param name="inTime">ゲーム時間</param>
        /// <param name="inLap">ゲームデバイス</param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The shadow model is queued each time Action runs, whether or not weather is
            // attached.
            inLap.Batch().Add(m_ShadowModel);
            if (m_Wether != null)
            {
                // The attached weather is moved to the cloud's position on every call, so it
                // travels with the cloud.
                m_Wether.SetTrans(GetTrans());
            }

        }
    }
}
