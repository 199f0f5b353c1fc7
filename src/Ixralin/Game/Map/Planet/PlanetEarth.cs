/*
 * The earth planet: it owns north, south and Greenwich direction markers, ten EarthStone children
 * laid on a ring around it, and an ocean flag that swaps the model once. Each Action runs the base
 * step, rebuilds the ring points from the current north and south positions at the planet radius
 * plus 10, moves every stone onto its point, shifts the Greenwich marker by the centre's movement
 * and stores the new centre in the shared GroundHitter. Latitude and longitude reload the sphere
 * coordinate with the current centre, north and Greenwich before each conversion, and the string
 * forms add hemisphere letters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Asset.Map.Planets;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Path.HeightMaps;
using Ixralin.Game.Map.Utils;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds.Bar;
using Ralbetro.Xna.Graphics.Model3Ds.Text;

namespace Ixralin.Game.Map.Planet
{
    public class PlanetEarth : PlanetObjectBase
    {
        private const string NORTH_MODEL = "Model/Direction/North";
        private const string SOUTH_MODEL = "Model/Direction/South";

        private static Vector3 NORTH_DIR = new Vector3(0, 1, 0);
        private static Vector3 SOUTH_DIR = new Vector3(0, -1, 0);
        private static Vector3 GREEN_DIR = new Vector3(0, 0, 1);

        // 球にめり込んでいるので、めり込んでいる分プラスだと、めり込まないはずです。
        private const int RING_NUM = 10;
        private const float ADD_RADIUS = 10;

        private DirectionObject m_North;
        private DirectionObject m_South;
        private DirectionObject m_GreenWich;

        private bool m_IsOcean;

        private List<EarthStone> m_Stones;

        private RingPointCreator m_RingCreator;

        private GroundHitter m_Creator;

        private SphereCordinate m_Sphere;

        public PlanetEarth(GameDevice inInit, GroundHitter inHitter, PlanetInMapXML inXML) :
            base(inInit, inHitter, inXML)
        {
            m_IsOcean = false;
            m_Creator = inHitter;

            m_Stones = new List<EarthStone>();
            m_RingCreator = new RingPointCreator(RING_NUM);

            // Each stone goes into m_Stones so Action can reposition it, and is also added as a
            // child task.
            for (int i = 0; i < RING_NUM; i++)
            {
                EarthStone stone = new EarthStone(inInit, m_Creator);

                m_Stones.Add(stone);
                this.AddChildTask(stone);
            }

            m_Sphere = new SphereCordinate();

            // めり込んでいる誤魔化しても何も変わらない
            // めり込んでいるから諦めるか
            Vector3 center = GetCenter();

            // Stores the centre in the hitter already at construction, so it holds a value before
            // the first Action.
            m_Creator.SetEarthCenter(center);

            m_North = new DirectionObject(inHitter, NORTH_MODEL, NORTH_DIR, this);
            m_South = new DirectionObject(inHitter, SOUTH_MODEL, SOUTH_DIR, this);
            // The Greenwich marker reuses the south model and points along +Z.
            m_GreenWich = new DirectionObject(inHitter, SOUTH_MODEL, GREEN_DIR, this);

            AddChildTask(m_North);
            AddChildTask(m_South);
        }

        public DirectionObject North()
        {
            return m_North;
        }
        public DirectionObject South()
        {
            return m_South;
        }

        /// <summary>
        /// One-way switch: the first call loads the current model name with "Ocean" appended, and
        /// later calls do nothing.
        /// </summary>
        public void ToOcean()
        {
            if (m_IsOcean == false)
            {
                m_IsOcean = true;
                // オーシャンモデル作ります
                string modelName = GetModelName();
                SetNewModel(modelName + "Ocean");
            }
        }

        public bool IsOcean()
        {
            return m_IsOcean;
        }

        /// <summary>
        /// A new empty list on every call: the earth reports no revolving objects.
        /// </summary>
        public override List<IRevObject> GetRevObjects()
        {
            List<IRevObject> revs = new List<IRevObject>();
            return revs;
        }

        /// <summary>
        /// Order matters here: the Greenwich shift is computed from the centre still stored in the
        /// hitter, so the hitter is updated only after that shift.
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // デフォルト
            base.Action(inTime, inLap);

            // 球にめり込んでいる誤魔化しても何も変わらない
            float radius = GetRadius() + ADD_RADIUS;

            // プラスαな感じ
            // めり込んでいるから、配置が不正確なため、ポジションの付け直しを行うよ
            List<Vector3> points = this.m_RingCreator.Create(this.m_North.GetTrans(), this.m_South.GetTrans(), radius);

            // ポジションの付け直し
            for (int i = 0; i < m_Stones.Count; i++)
            {
                // Stone i always takes ring point i, so stones keep their order around the ring
                // every frame.
                m_Stones[i].SetTrans(points[i]);
            }

            //めり込んでいる誤魔化しても何も変わらない
            Vector3 center = GetCenter();

            // The Greenwich marker is no child task, so it is moved here by as much as the centre
            // moved.
            m_GreenWich.SetTrans(m_GreenWich.GetTrans() + center - m_Creator.GetEarthCenter());

            // Example: stored centre (0, 0, 0) and new centre (2, 0, 0) move Greenwich by (2, 0,
            // 0) on the line above, then (2, 0, 0) is stored for the next frame.
            m_Creator.SetEarthCenter(center);
        }

        /// <summary>
        /// The sphere is reloaded on each call because the centre, north and Greenwich can all move
        /// between frames.
        /// </summary>
        public float Longitude(Vector3 inLongtitude)
        {
            m_Sphere.SetCenter(GetCenter());
            m_Sphere.SetNorth(m_North.GetTrans());
            m_Sphere.SetGreenwich(m_GreenWich.GetTrans());

            // 経度
            return m_Sphere.Longtitude(inLongtitude);
        }

        /// <summary>
        /// Non-negative values get "E=", negative ones "W=", and the absolute value is written with
        /// one decimal, so -12.34 becomes "W=12.3"; the decimal separator follows the current
        /// culture.
        /// </summary>
        public string LongtitudeString(Vector3 inLongtitude)
        {
            float longtitude = this.Longitude(inLongtitude);

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (longtitude >= 0)
            {
                builder.Append("E=");
            }
            else
            {
                builder.Append("W=");
            }
            builder.Append(Math.Abs(longtitude).ToString("#0.0"));

            return builder.ToString();
        }


        // 緯度
        public float Latitude(Vector3 inLatitude)
        {
            m_Sphere.SetCenter(GetCenter());
            m_Sphere.SetNorth(m_North.GetTrans());
            m_Sphere.SetGreenwich(m_GreenWich.GetTrans());

            // 緯度
            return m_Sphere.Latitude(inLatitude);
        }

        /// <summary>
        /// Same scheme for latitude: 0 becomes "N=0.0" and -5.06 becomes "S=5.1".
        /// </summary>
        public string LatitudeString(Vector3 inLatitude)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            float latitude = this.Latitude(inLatitude);

            if (latitude >= 0)
            {
                builder.Append("N=");
            }
            else
            {
                builder.Append("S=");
            }
            builder.Append(Math.Abs(latitude).ToString("#0.0"));

            return builder.ToString();
        }
    }
}
