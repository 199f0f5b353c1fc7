/*
 * A weather pillar drawn as a billboard that spans from this object's position down to the ground
 * beneath it. Each Action runs the base step and skips the frame when no ground is hit; otherwise
 * it centres the billboard midway between the object and the ground hit, stretches its height to
 * that gap, flips visibility whenever the 5-second interval checker fires, batches it only while
 * visible, and posts a FIRE weather event with its transformed bounding sphere. Reset restarts the
 * interval and makes it visible again, and a tornado disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixralin.Game.Map.Tree;
using Microsoft.Xna.Framework;
using Ixralin.Game.Army.AI.Base;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Models.Maths;
using Ralbetro.CBase;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Attack;
using Ixralin.Game.Map.Ground.GroundWalkers;
using Ixralin.Game.Map.WeatherEvents;
using Ralbetro.Xna.Graphics.Batch;
using Ixralin.Lib.Path.HeightMaps;
using Ixralin.Lib.Asset.HeightMaps;
using Ralbetro.Maths;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ixralin.Lib.Maths;

namespace Ixralin.Game.Map.Weather
{
    public class ThunderObjects : WetherBase
    {
        private const string THUNDER = "Sprite/Weather/Thunder";

        // スプライトの奥行は、わからない。
        // 球体に引っ付く形で、体積で囲む。
        // 球
        private const float SPHERE = 3f;

        // calc height から求まるけど batcher とか不整合を起こすので、起こさないようにしておく。
        private const float THUNDER_SCALE_X = 8f;
        private const float THUNDER_SCALE_Z = 8f;

        private static readonly TimeSpan OVER_TIME = new TimeSpan(0, 0, 5);
        private static readonly Vector3 CLOUD_SCALE = new Vector3(SPHERE, SPHERE, SPHERE);

        private DrawVertexBuffer3D m_Thunder;

        private GroundHitter m_Hitter;

        private BillboardSphereMatrix m_Matrix;

        private TimeIntervalChecker m_Checker;
        private bool m_IsDraw;

        private WeatherEventManager m_Weather;

        public ThunderObjects(GameDevice inInit,
         GroundHitter inHitter, WeatherEventManager inWeather)
            : base(inInit, inHitter)
        {
            m_Hitter = inHitter;

            m_Weather = inWeather;

            // One quad from the basic sprite rectangle, used by the 3D vertex buffer with the
            // thunder texture.
            VertexPositionColorTexture[] vertices = DrawBillboardBase.CreateVertecies(FloatRectangle.BasicSprite);

            m_Thunder = new DrawVertexBuffer3D(inInit.Graphics(),
                 THUNDER, vertices);

            m_Checker = new TimeIntervalChecker(OVER_TIME);

            m_IsDraw = true;

            // 火柱
            m_Matrix = new BillboardSphereMatrix();
        }

        /// <summary>
        /// Returns a new array in which each vertex position is transformed by inMatrix while its
        /// color and texture coordinate are kept.
        /// </summary>
        static VertexPositionColorTexture[] Transform(VertexPositionColorTexture[] inVertex, Matrix inMatrix)
        {
            List<VertexPositionColorTexture> result = new List<VertexPositionColorTexture>();

            foreach (VertexPositionColorTexture vertex in inVertex)
            {
                Vector3 position = vertex.Position;
                Vector3 transformed = Vector3.Transform(vertex.Position, inMatrix);

                result.Add(new VertexPositionColorTexture(transformed, vertex.Color, vertex.TextureCoordinate));
            }
            return result.ToArray();
        }

        // 高さと、地面の中間点
        Vector3 CalcPosition()
        {
            // Dereferences the hit without a null check and so depends on Action having found
            // ground this frame; example: object at (0, 110, 0) and hit at (0, 100, 0) give (0,
            // 105, 0).
            MyPickingResult hit = m_Hitter.GroundHit(true, true, GetTrans());
            return (hit.GetHitTrans() + GetTrans()) / 2;
        }
        Vector3 CalcSize()
        {
            BoundingSphere sphere = m_Thunder.GetOriginBoundingSphere();
            // Stretches the quad's bounding-sphere diameter to the gap: a gap of 10 with radius
            // 0.5 gives a Y scale of 10.
            float scale = this.CalcHeight() / (2 * sphere.Radius);
            // Width and depth stay fixed at 8 whatever the gap.
            return new Vector3(THUNDER_SCALE_X, scale, THUNDER_SCALE_Z);
        }
        float CalcHeight()
        {
            MyPickingResult hit = m_Hitter.GroundHit(true, true, GetTrans());
            return Vector3.Distance(hit.GetHitTrans(), GetTrans());
        }


        public override void Reset()
        {
            m_Checker.Reset();
            m_IsDraw = true;
        }

        public override void AddPlayerTask()
        {
        }

        public override WetherEnum GetWetherEnum()
        {
            // Reports FIRE, the same tag carried by the events this pillar posts.
            return WetherEnum.FIRE;
        }

        public override void OnTornade()
        {
            Dispose();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            base.Action(inTime, inLap);
            if (m_Hitter.GroundHit(true, true, GetTrans()) == null)
            {
                // With no ground under it the pillar is neither drawn nor sends an event this
                // frame.
                return;
            }

            m_Matrix.SetTrans(CalcPosition());
            m_Matrix.SetScale(CalcSize());

            // Rebuilt each frame from the earth centre and the camera view, so the billboard keeps
            // facing the camera.
            m_Thunder.SetWorldMatrix(m_Matrix.Create(m_Hitter.GetEarthCenter(), inLap.Graphics().GetCameraView()));

            // Each time the checker fires visibility flips, so the pillar alternates between shown
            // and hidden intervals.
            if (m_Checker.Action(inTime))
            {
                if (m_IsDraw == true)
                {
                    m_IsDraw = false;
                }
                else
                {
                    m_IsDraw = true;
                }
            }
            if (m_IsDraw)
            {
                inLap.Batch().Add(m_Thunder);
            }

            // The event is posted whether or not the pillar was drawn this frame.
            m_Weather.AddEvent(new WeatherEventObject(((IDraw3D)m_Thunder).GetTransformedSphere(), this, WetherEnum.FIRE));
        }
    }
}
