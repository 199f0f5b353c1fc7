/*
 * A piece of map ground built from a GroundInMapXML: a static shadowed model placed by scale,
 * translation and Y rotation through an IKRadianMatrix evaluated against the GravityCreator.
 * Picking triangles are taken from the model after its world matrix is set. Every change of
 * position or model redoes the matrix and the triangles together, so picking keeps matching what
 * is drawn. Each frame Action queues the model on the batch. FireMountain adds a replaceable state
 * object and two particle emitters whose spawn point is the top of the ground's bounding sphere,
 * measured against gravity.
 */
using System;
using System.Linq;
using Callabex.Game.Map.Base;
using Callabex.Lib.Shadow.Objects;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Game;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map.Ground
{
    public abstract class GroundBase : MaterialBase
    {
        private DrawShadowStatic m_ShadowModel;
        private IKRadianMatrix m_SphereMatrix;
        private Triangles m_PickingPlane;
        private GravityCreator m_Creator;

        public abstract GroundType GetGroundType();
        public abstract Boolean IsTreeAdd();
        /// <summary>
        /// Grounds draw at BACKGROUND_DRAW priority.
        /// </summary>
        public GroundBase(GameDevice inInit, GravityCreator inCreator, GroundInMapXML inBack)
            : base(inInit, (int)GamePriority.BACKGROUND_DRAW)
        {
            m_Creator = inCreator;
            m_SphereMatrix = new IKRadianMatrix();
            m_SphereMatrix.SetScale(inBack.Scale);
            m_SphereMatrix.SetTrans(inBack.Position);
            m_SphereMatrix.SetYRotation(inBack.yRotation);
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(),inBack.FilePath);
            m_ShadowModel.SetWorldMatrix(m_SphereMatrix.Create(m_Creator));
            // The triangles are built only after SetWorldMatrix, the same order that SetTrans and
            // SetNewModel follow.
            m_PickingPlane = new Triangles(m_ShadowModel.GetVertexes().ToArray());
        }

        public DrawShadowStatic GetModel()
        {
            return m_ShadowModel;
        }

        public override void SetTrans(Microsoft.Xna.Framework.Vector3 inTrans)
        {
            // Changing the position rebuilds the model matrix and the picking triangles with it.
            m_SphereMatrix.SetTrans(inTrans);
            m_ShadowModel.SetWorldMatrix(m_SphereMatrix.Create(m_Creator));
            m_PickingPlane = new Triangles(m_ShadowModel.GetVertexes().ToArray());
        }
        /// <summary>
        /// Every ground reports itself as over ground.
        /// </summary>
        public override Boolean OverGround()
        {
            return true;

        }
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Reloads only when the path differs from the current model name, so repeated calls with
        /// the same path do nothing. The new model takes its matrix from the creator's earth center
        /// and then gets new picking triangles.
        /// </summary>
        protected void SetNewModel(String inFilePath)
        {
            if (m_ShadowModel.GetModelName() != inFilePath)
            {
                m_ShadowModel = new DrawShadowStatic(Graphics(), inFilePath);
                m_ShadowModel.SetWorldMatrix(m_SphereMatrix.Create(m_Creator.GetEarthCenter()));
                m_PickingPlane = new Triangles(m_ShadowModel.GetVertexes().ToArray());
            }
        }

        public override BoundingSphere GetTransformedSphere()
        {
            return m_ShadowModel.GetTransformedSphere();
        }

        /// <summary>
        /// Rebuilt from the stored scale, translation and rotation on every call.
        /// </summary>
        public Matrix GetMatrix()
        {
            return m_SphereMatrix.Create(m_Creator);
        }

        public override Vector3 GetTrans()
        {
            return m_SphereMatrix.GetTrans();
        }
        public DrawShadowStatic GetShadowModel()
        {
            return m_ShadowModel;
        }

        /// <summary>
        /// A bare Exception is thrown if no picking triangles exist.
        /// </summary>
        public override Triangles GetPickingTriangles()
        {
            if (m_PickingPlane == null)
            {
                throw new Exception();
            }
            return m_PickingPlane;
        }
        /// <summary>
        /// Only queues the model for drawing.
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            inLap.Batch().Add(m_ShadowModel);
        }

    }
    public class FireMountain : GroundBase
    {

        private const String FIRE_PERTICLE = "Perticle/FireMountainFire";
        private const String SMOKE_PERTICLE = "Perticle/FireMountainSmoke";
        /// <summary>
        /// A separate copy of the creator for the subclass, because the base field is private.
        /// </summary>
        GravityCreator m_Creator;
        private Fire.FireMountainStateBase m_State;
        private Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel m_FirePerticle;
        private Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel m_SmokePerticle;
        private WeatherEvents.WeatherEventManager m_Weather;

        public FireMountain(GameDevice inInit, GravityCreator inCreator,WeatherEvents.WeatherEventManager inWether, GroundInMapXML inBack)
            : base(inInit, inCreator, inBack)
        {
            m_Creator = inCreator;
            m_Weather = inWether;
            // A mountain starts in the FIRE state.
            m_State = CreateState(Fire.FireMountainEnum.FIRE);
            m_FirePerticle = new Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel(inInit.Graphics(), FIRE_PERTICLE);
            m_SmokePerticle = new Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel(inInit.Graphics(), SMOKE_PERTICLE);
        }
        public override GroundType GetGroundType()
        {
            return GroundType.FIREMOUNTAIN;
        }


        /// <summary>
        /// Maps the enum to a new state object that receives this mountain. Smoke and fire states
        /// also get the creator, and fire also gets the weather manager. Any other value throws.
        /// </summary>
        private Fire.FireMountainStateBase CreateState(Fire.FireMountainEnum inType)
        {
            switch (inType)
            {
                case Fire.FireMountainEnum.REST:
                    return new Fire.FireMountainRestState(this);
                case Fire.FireMountainEnum.SMOKE_ONLY:
                    return new Fire.FireMountainSmokeState(m_Creator, this);
                case Fire.FireMountainEnum.FIRE:
                    return new Fire.FireMountainFireState(m_Creator, m_Weather, this);
                default:
                    throw new Exception();
            }
        }
        /// <summary>
        /// Always creates a fresh state object, even when the type equals the current one.
        /// </summary>
        public void SetState(Fire.FireMountainEnum inType)
        {
            m_State = CreateState(inType);
        }

        /// <summary>
        /// Starts one unit outside the sphere on the side opposite gravity and casts a ray along
        /// gravity, so the first hit is the top. Example: center (0,0,0), radius 10, gravity
        /// direction (0,-1,0) gives a start of (0,11,0), a hit distance of 1 and a top of (0,10,0).
        /// </summary>
        private Vector3 CalcTop()//パーティクル表示用てっぺん検索
        {



            BoundingSphere sentoku = GetTransformedSphere();//てっぺんが探したい
            Vector3 top = m_Creator.GetGravityDir(sentoku.Center);//重力方向=てっぺん方向
            Vector3 outTrans = sentoku.Center - top * (sentoku.Radius + 1);  //てっぺんからの大きなベクトル B - nm
            Ray ray = new Ray(outTrans, top);
            float? intersection = sentoku.Intersects(ray);
            Vector3 hitPoint = outTrans + intersection.Value * top;//当たってる場所売りだす
           return hitPoint;
         

        }
        /// <summary>
        /// The spawn point is recomputed from the current sphere on every call.
        /// </summary>
        public void AddSmokePerticle(Vector3 inVelocity)
        {
            m_SmokePerticle.AddParticle(CalcTop(), inVelocity);
        }
        public void AddFirePerticle(Vector3 inVelocity)
        {

            m_FirePerticle.AddParticle(CalcTop(), inVelocity);
        }
        /// <summary>
        /// The state advances before the emitters are queued, so particles it adds this frame are
        /// included. Fire particles get ten times the local gravity and smoke gets it unscaled.
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            m_State.Action(inTime);
            inLap.Batch().Add(m_SmokePerticle);
            inLap.Batch().Add(m_FirePerticle);
            Vector3 dir = m_Creator.GetGravityDir(GetTrans());
            Vector3 gravity = m_Creator.GetGravity(GetTrans());
            m_FirePerticle.SetGravity(gravity * 10);
            m_SmokePerticle.SetGravity(gravity);
            base.Action(inTime, inLap);
        }
        public override bool IsTreeAdd()
        {
            return false;
        }
    }
}
