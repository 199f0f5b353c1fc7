/*
 * Rain weather: a ground-following cloud that drops billboard raindrops from a recycled pool of
 * ten. Every 100 ms it places a drop at each of five offsets around the cloud, transformed by a
 * ground-aligned matrix. Each frame, drops that FinderRain reports as landed become WATER weather
 * events carrying their bounding sphere, and are removed from the pool. The remaining drops fall
 * along the local gravity direction and are queued for drawing. A tornado disposes the whole rain
 * object.
 */
using System;
using System.Collections.Generic;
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
using Ixralin.Lib.Collision.Ralbetro;
using Ixralin.Game.Event.Player;
using Ixralin.Game.Map.Planet.Event;
using Ixralin.Game.Map.Planet;

namespace Ixralin.Game.Map.Weather
{
    public class RainObjects : WetherBase
    {
        #region メンバ
        private const string TEX = "Sprite/Weather/RainDrop";
        private static readonly TimeSpan INTERVAL = new TimeSpan(0, 0, 0, 0, 100);
        /// <summary>
        /// Pool of drop billboards; New hands out a drop and Remove takes a landed one back out.
        /// The pool is built once with NUM_ITEM boards.
        /// </summary>
        private ResycleCollection<DrawBillboardBase> m_Rains;
        private TimeIntervalChecker m_Checker;
        private WeatherEventManager m_Weather;
        private IKRadianMatrix m_RainMatrix;
        private static readonly Vector3 SCALE = new Vector3(1, 1, 1);

        /// <summary>
        /// The centre plus offsets of 3 along each side on x and z, in the cloud's local space.
        /// This gives five drops per spawn tick.
        /// </summary>
        private static readonly Vector3[] ADD_TRANS = new Vector3[]
        { 
            new Vector3(0,0,0),
            new Vector3(-3,0,0),
            new Vector3(3,0,0),
            new Vector3(0,0,-3),
            new Vector3(0,0,3),
        };


        /// <summary>
        /// With ten boards and five drops per tick, two ticks fill the pool. A null from New is
        /// skipped, so a tick can place fewer than five drops.
        /// </summary>
        private const int NUM_ITEM = 10;
        private GroundHitter m_Hitter;
        private PlanetManager m_Planet;
        /// <summary>
        /// Fall distance per millisecond, scaling the gravity direction.
        /// </summary>
        private float FALL_SCALE = 0.1f;
        #endregion

        #region メソッド
        public RainObjects(PlanetManager inPlanet, GroundHitter inHitter, WeatherEventManager inWeather)
            : base(inPlanet.Init(), inHitter)
        {
            m_Planet = inPlanet;
            m_Checker = new TimeIntervalChecker(INTERVAL);
            m_Hitter = inHitter;
            var asset = inPlanet.Init();
            List<DrawBillboardBase> list = new List<DrawBillboardBase>();
            // One vertex buffer is built from the raindrop sprite and shared by all ten boards.
            var buffer = DrawBillboardBase.CreateVertexBuffer(asset.Graphics(), new DrawSprite(asset.Graphics(), TEX));

            for (int i = 0; i < NUM_ITEM; i++)
            {
                DrawBillboardBase board = new DrawConsraineBillboard(asset.Graphics(), buffer);
                board.SetWorldMatrix(Matrix.CreateScale(SCALE));
                list.Add(board);
            }

            m_Rains = new ResycleCollection<DrawBillboardBase>(list);
            m_RainMatrix = new IKRadianMatrix();
            m_Weather = inWeather;
        }

        /// <summary>
        /// Restarts the spawn interval and removes every drop from the pool.
        /// </summary>
        public override void Reset()
        {
            m_Checker.Reset();
            m_Rains.RemoveAll();
        }

        public override WetherEnum GetWetherEnum()
        {
            return WetherEnum.WATER;
        }

        private void NewRain(Vector3 inTrans, GraphicsManager inGraphics)
        {
            var rain = m_Rains.New();
            if (rain != null)
            {
                rain.SetPosition(inTrans);
                rain.Update(inGraphics, TimeSpan.Zero);
            }
        }

        public override void AddPlayerTask()
        {
        }

        public override void OnTornade()
        {
            Dispose();
        }

        public override void Action(System.TimeSpan inTime, GameDevice inLap)
        {
            // The base Action draws the cloud first.
            base.Action(inTime,inLap);

            if (m_Checker.Action(inTime))
            {
                // The spawn matrix is rebuilt from the cloud's current position on each tick,
                // oriented with the ground hitter.
                m_RainMatrix.SetTrans(GetTrans());
                var mat = m_RainMatrix.Create(m_Hitter);

                foreach (var add in ADD_TRANS)
                {
                    var trans = Vector3.Transform(add, mat);
                    NewRain(trans, inLap.Graphics());
                }
            }

            FinderRain finder = new FinderRain(m_Planet);
            // Landed drops are gathered into a separate list first and removed while walking that
            // list, so the pool is not changed while FindAll searches it.
            var lands = m_Rains.FindAll(finder.IsCompare); 
            foreach (var land in lands)
            {
                var sphere = land.GetTransformedSphere();
                // Each event carries the landed drop's sphere and this weather object, tagged
                // WATER.
                m_Weather.AddEvent(new WeatherEventObject(sphere, this, WetherEnum.WATER));
                m_Rains.Remove(land);
            }

            foreach (var rain in m_Rains.GetItems())
            {
                var gravity = m_Hitter.GetGravityDir(rain.GetPosition());
                // For example, a 16 ms frame moves a drop by 16 * 0.1 = 1.6 times the gravity
                // direction vector at its position.
                var gravMove = gravity * (float)inTime.TotalMilliseconds * FALL_SCALE;
                var trans = rain.GetPosition() + gravMove;
                rain.SetPosition(trans);
                // Only drops that have not landed are moved and queued, and they are drawn at
                // their position after this frame's fall.
                inLap.Batch().Add(rain);
            }

        }
        #endregion


    }
}
