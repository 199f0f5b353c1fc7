/*
 * Earth planet. The constructor creates RING_NUM EarthStone child tasks, publishes the planet
 * centre to the GroundHitter, and builds north, south and Greenwich direction markers, adding only
 * north and south as child tasks. Each frame Action spreads the stones over ring points from the
 * north and south marker positions, at the bounding radius plus ADD_RADIUS, and then publishes the
 * centre again. Longitude and Latitude load the shared SphereCordinate with the centre, the north
 * marker and the Greenwich marker before each query. The string versions format the result as E/W
 * or N/S with one decimal.
 */
using System.Collections.Generic;
using Callabex.Game.Map;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds;
using Callabex.Lib.Maths;
using Callabex.Lib.Shadow.Objects;
using Callabex.Lib.Asset.Map;
using Ralbetro.Xna.Graphics.Batch;
using Callabex.Game.Map.Utils;
using System;
using System.Text;

namespace Callabex.Game.Map.Planet
{
    /// <summary>
    /// 地球
    /// </summary>
    public class PlanetEarth : PlanetObjectBase
    {
        /// <summary>
        /// 北方向の判断に使う
        /// </summary>
        private static Vector3 NORTH_DIR  = new Vector3(0,1,0);
        /// <summary>
        /// 南方向の判断に使う
        /// </summary>
        private static Vector3 SOUTH_DIR = new Vector3(0, -1, 0);
        /// <summary>
        /// 北点回転用
        /// </summary>
        private static Vector3 GREEN_DIR = new Vector3(0, 0, 1);

        /// <summary>
        /// 北モデル
        /// </summary>
        const string NORTH_MODEL = @"StaticModel/Direction/North";
        /// <summary>
        /// 南モデル名
        /// </summary>
        const string SOUTH_MODEL = @"StaticModel/Direction/South";
        /// <summary>
        /// ドーナツ状石の数
        /// </summary>
        const int RING_NUM = 10;
        /// <summary>
        /// The stones sit this far outside the planet's bounding radius. For example, a radius of
        /// 100 gives a ring radius of 110.
        /// </summary>
        const float ADD_RADIUS = 10f;


        private DirectionObject m_North;
        private DirectionObject m_South;
        private DirectionObject m_GreenWich;

        /// <summary>
        /// Index i of this list is matched with index i of the ring points in Action.
        /// </summary>
        private List<EarthStone> m_Stones;

        RingPointCreator m_RingCreator;

        GroundHitter m_Creator;

        SphereCordinate m_Sphere;

		
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit">初期化クラス</param>
        /// <param name="inHitter">当たり判定器</param>
        /// <param name="inXML">惑星データ</param>
        public PlanetEarth(GameDevice inInit, GroundHitter inHitter, PlanetInMapXML inXML)
            : base(inInit, inHitter, inXML)
        {
            m_Creator = inHitter;
            m_Stones = new List<EarthStone>();

            // The ring creator and the stone loop use the same RING_NUM. Action relies on this
            // when it reads points[i] for each stone.
            m_RingCreator = new RingPointCreator(RING_NUM);
            for(int i=0;i<RING_NUM;i++)
            {
                EarthStone stone = new EarthStone(inInit, m_Creator);
                m_Stones.Add(stone);
                AddChildTask(stone);
            }

            m_Sphere = new SphereCordinate();

            Vector3 center = GetCenter();
            // The centre is published here as well as in every Action, so the hitter has an earth
            // centre before the first frame.
            m_Creator.SetEarthCenter(center);
                                   
            
            m_North = new DirectionObject(inHitter, NORTH_MODEL, NORTH_DIR, this);
            m_South = new DirectionObject(inHitter, SOUTH_MODEL, SOUTH_DIR, this);
            // m_GreenWich is not added as a child task. It is read only through GetTrans in
            // Longitude and Latitude.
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
        /// リバース用対象物
        /// </summary>
        /// <returns>北や南方向など</returns>
        public override List<IRevObject> GetRevObjects()
        {
            // An empty list is returned on every call.
            List<IRevObject> revs = new List<IRevObject>();

            return revs;
        }

        /// <summary>
        /// メイン
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The base Action re-applies the planet's world matrix before the radius and centre
            // are read below, so both reflect the current transform.
            base.Action(inTime, inLap);
            float radius = GetRadius()+ ADD_RADIUS;


            // The ring is computed from the current north and south marker positions, so the
            // stones follow those markers as they move.
            List<Vector3> points = m_RingCreator.Create(m_North.GetTrans(),m_South.GetTrans(), radius);

            for(int i=0;i< m_Stones.Count; i++)
            {
                m_Stones[i].SetTrans(points[i]);
            }

            Vector3 center = GetCenter();
            // The centre is refreshed after the base Action, so the hitter always receives the
            // centre for this frame's matrix.
            m_Creator.SetEarthCenter(center);
            
        }

        /// <summary>
        /// 経度の取得
        /// </summary>
        /// <param name="inLongtitude">検査対象点</param>
        /// <returns>経度</returns>
        public float Longitude(Vector3 inLongtitude)
        {
            // The shared SphereCordinate is fully reconfigured on each call, because the centre
            // and markers can move between calls.
            m_Sphere.SetCenter(GetCenter());
            m_Sphere.SetNorth(m_North.GetTrans());
            m_Sphere.SetGreenwich(m_GreenWich.GetTrans());
            return m_Sphere.Longtitude(inLongtitude);
        }

        /// <summary>
        /// 経度の取得（文字列版）
        /// </summary>
        /// <param name="inLongtitude">検査対象点</param>
        /// <returns>経度（文字列）</returns>
        public string LongtitudeString(Vector3 inLongtitude)
        {
            float longtitude = Longitude(inLongtitude);
            StringBuilder builder = new StringBuilder();
            // Zero counts as east. For example, -12.34 becomes "W=12.3", because only the absolute
            // value is printed with the "#0.0" format.
            if(longtitude >= 0f) builder.Append("E=");
            else builder.Append("W=");
            builder.Append(Math.Abs(longtitude).ToString("#0.0"));
            return builder.ToString();
        }

        /// <summary>
        /// 緯度の取得
        /// </summary>
        /// <param name="inLatitude">検査対象点</param>
        /// <returns>緯度</returns>
        public float Latitude(Vector3 inLatitude)
        {
            m_Sphere.SetCenter(GetCenter());
            m_Sphere.SetNorth(m_North.GetTrans());
            m_Sphere.SetGreenwich(m_GreenWich.GetTrans());
            return m_Sphere.Latitude(inLatitude);
        }
        

        /// <summary>
        /// 緯度の取得（文字列版）
        /// </summary>
        /// <param name="inLatitude">検査対象点</param>
        /// <returns>緯度（文字列）</returns>
        public string LatitudeString(Vector3 inLatitude)
        {
            StringBuilder builder = new StringBuilder();
            float latitude = Latitude(inLatitude);
            // Zero counts as north. For example, -7.26 becomes "S=7.3".
            if (latitude >= 0f) builder.Append("N=");
            else builder.Append("S=");
            builder.Append(Math.Abs(latitude).ToString("#0.0"));
            return builder.ToString();
        }
    }
}
