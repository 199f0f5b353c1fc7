/*
 * A tornado weather object that stands on the ground under its position and spins. Each Action
 * runs the base weather update, then picks the ground under the tornado and scales the model so
 * its height spans the gap to that ground. It adds rotation in proportion to the frame time, picks
 * the ocean or ground model, queues it on the batch and emits a BLAST weather event with its
 * transformed sphere. If no ground is found, nothing is drawn or emitted that frame. OnTornade
 * disposes the tornado.
 */
using System;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.WeatherEvents;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Lib;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Weather
{
    /// <summary>
    /// 竜巻
    /// </summary>
    public class TornadeObject : WetherBase
    {
        const string TORNADE_GROUND = "Model/Weather/TornadeGround";
        const string TORNADE_OCEAN = "Model/Weather/TornadeOcean";

        const float ROT_ADD = 0.005f;

        DrawStaticModel m_TornadeGround;
        DrawStaticModel m_TornadeOcean;
        GroundHitter m_Hitter;
        IKRadianMatrix m_SphereMatrix;
        DrawStaticModel m_ThisModel;
        bool m_IsOcean;
        PlanetManager m_Planet;
        WeatherEventManager m_Weather;

        public TornadeObject(PlanetManager inPlanet, GroundHitter inHitter, WeatherEventManager inWeather)
            :base(inPlanet.Init(), inHitter)
        {
            m_Hitter = inHitter;
            m_Weather = inWeather;
            m_TornadeGround = new DrawStaticModel(inPlanet.Init().Graphics(), TORNADE_GROUND);
            m_TornadeOcean = new DrawStaticModel(inPlanet.Init().Graphics(), TORNADE_OCEAN);
            m_SphereMatrix = new IKRadianMatrix();
            m_ThisModel = m_TornadeGround;
            m_IsOcean = false;
            m_Planet = inPlanet;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Stretches the model so that its origin bounding sphere's diameter matches the ground
        /// distance. A distance of 40 with radius 10 gives a y scale of 2, while x and z stay at
        /// 0.5.
        /// </summary>
        Vector3 CalcSize()
        {
            var sphere = m_TornadeGround.GetOriginBoundingSphere();
            var size = CalcHeight() / (2 * sphere.Radius);

            return new Vector3(0.5f, size, 0.5f);
        }

        public override void AddPlayerTask()
        {
        }

        public bool IsOcean()
        {
            return m_IsOcean;
        }

        float CalcHeight()
        {
            var groundPos = m_Hitter.GroundHit(true, true, GetTrans());
            return Vector3.Distance(groundPos.GetHitTrans(), GetTrans());
        }

        /// <summary>
        /// Adds 0.005 rad per millisecond to the current angle, for example 0.08 rad for a 16 ms
        /// frame.
        /// </summary>
        float CalcTimeSpan(TimeSpan inTime)
        {
            return m_SphereMatrix.yRotation + (float)inTime.TotalMilliseconds * ROT_ADD;
        }

        public override WetherEnum GetWetherEnum()
        {
            return WetherEnum.BLAST;
        }

        public override void OnTornade()
        {
            Dispose();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            base.Action(inTime, inLap);
            var hitTrans = m_Hitter.GroundHit(true, true, GetTrans());
            if (hitTrans == null)
            {
                return;
            }

            m_SphereMatrix.SetTrans(hitTrans.GetHitTrans());
            m_SphereMatrix.SetScale(CalcSize());
            m_SphereMatrix.SetYRotation(CalcTimeSpan(inTime));
            var mat = m_SphereMatrix.Create(GetNormal());

            // The ocean model is used only when the hit object is not over ground and the earth
            // reports ocean; m_IsOcean and m_ThisModel record the choice, and IsOcean reads it
            // back.
            if (!hitTrans.GetObject().OverGround() && m_Planet.GetEarth().IsOcean())
            {
                m_IsOcean = true;
                m_ThisModel = m_TornadeOcean;

                m_TornadeOcean.SetWorldMatrix(mat);
                inLap.Batch().Add(m_TornadeOcean);
            }
            else
            {
                m_IsOcean = false;
                m_ThisModel = m_TornadeGround;

                m_TornadeGround.SetWorldMatrix(mat);
                inLap.Batch().Add(m_TornadeGround);
            }

            m_Weather.AddEvent(new WeatherEventObject(GetTransformedSphere(), this, WetherEnum.BLAST));
        }
    }
}
