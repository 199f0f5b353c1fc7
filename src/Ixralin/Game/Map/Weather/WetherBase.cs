/*
 * Base for weather. It places a cloud model on the ground-following IKRadianOnGround, starting at
 * (100, 100, 100) with WEATHER_DRAW priority. Each Action sets the cloud matrix's scale to 3,
 * writes the current position back, rebuilds the world matrix with the ground normal and adds the
 * model to the batch. SetTrans also refreshes the world matrix through UpdateWorld. The bounding
 * sphere is the cloud model's. Fire, tornado and water reactions do nothing by default. Subclasses
 * supply the weather kind, the player task and Reset.
 */
using System;
using Ixralin.Game.Map.WeatherEvents;
using Ralbetro.Wrap.DrawWrap.XnaWrap.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.PE;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Game.Maths.Noise;
using Ralbetro.IO.Time;
using Ralbetro.Designe;
using Ralbetro.Xna.Maths.Picking.RayPick;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Maths;
using Ixralin.Game.Map.Task;
using Microsoft.Xna.Framework;
using Ixralin.Game.Event;
using Ixralin.Game.Weather.WeatherEvent;
using Ixralin.Lib.Maths;
using Ixralin.Game.Effect;

namespace Ixralin.Game.Map.Weather
{
    public abstract class WetherBase : IKRadianOnGround
    {
        #region メンバ
        private const string CLOUD = "Model/Weather/Cloud";
        private static readonly Vector3 CLOUD_SCALE = new Vector3(3, 3, 3);
        private DrawStaticModel m_CloudModel;
        private GroundHitter m_Hitter;
        #endregion

        #region メソッド
        public WetherBase(GameDevice inInit, GroundHitter inHitter)
            : base(inInit, (int)GamePriority.WEATHER_DRAW, new Vector3(100, 100, 100), inHitter)
        {
            m_Hitter = inHitter;
            m_CloudModel = new DrawStaticModel(inInit.Graphics(), CLOUD);
        }


        /// <summary>
        /// Called from the base SetTrans after the ground pick, so the model's orientation follows
        /// the newly picked triangle.
        /// </summary>
        protected override void UpdateWorld()
        {
            m_CloudModel.SetWorldMatrix(CreateMatrix());
        }


        public override void Action(System.TimeSpan inTime, GameDevice inLap)
        {
            m_CloudMatrix.SetScale(CLOUD_SCALE);
            // This writes the position to m_CloudMatrix directly, not through SetTrans, so no
            // ground pick happens here; the triangle from the last SetTrans stays in use.
            m_CloudMatrix.SetTrans(GetTrans());
            m_CloudModel.SetWorldMatrix(CreateMatrix());
            inLap.Batch().Add(m_CloudModel);
        }



        public override BoundingSphere GetTransformedSphere()
        {
            // The sphere comes from the cloud model, after its world matrix was last set, whether
            // by Action or by UpdateWorld.
            return m_CloudModel.GetTransformedSphere();
        }

        #region 天候
        public abstract WetherEnum GetWetherEnum();

        public override void OnFire()
        {

        }

        public override void OnTornade()
        {

        }

        public override void OnWater()
        {
        }
        #endregion
        public abstract void AddPlayerTask();
        public abstract void Reset();
        #endregion
    }
}
