/*
 * Serves as the MyGravity used for hit checks and for gravity queries. Ground and planet lists
 * come from the two managers: all grounds, and a one-item list holding the earth. Latitude,
 * longitude and sphere lookups are forwarded to the earth object. Every gravity and center call
 * goes to the GravityCreator. The class keeps no state of its own beyond these three references.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Callabex.Lib;
using Callabex.Lib.Maths;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Planet;

namespace Callabex.Game.Map
{
    /// <summary>
    /// 当たり判定クラス
    /// </summary>
    public class GroundHitter: MyGravity
    {
        private GroundManager m_GroundManager;
        private PlanetManager m_PlanetManager;

        private GravityCreator m_Creator;

        /// <summary>
        /// マネージャ群のセット
        /// </summary>
        /// <param name="inCreator">重力クラス</param>
        /// <param name="inGroundManager">Groundマネージャ</param>
        /// <param name="inPlanetManager">Planetマネージャ</param>
        public GroundHitter( GravityCreator inCreator, GroundManager inGroundManager, PlanetManager inPlanetManager )
        {
            m_Creator = inCreator;
            m_GroundManager = inGroundManager;
            m_PlanetManager = inPlanetManager;
        }

        /// <summary>
        /// Returns a new list each call, so callers can add to or remove from it without changing
        /// the ground manager's own collection.
        /// </summary>
        public override List<IMaterialBase> GetGrounds()
        {
            List<IMaterialBase> bases = new List<IMaterialBase>();
            
            foreach ( IMaterialBase item in m_GroundManager.Gets() )
            {
                bases.Add( item );
            }

            return bases;
        }

        /// <summary>
        /// The planet list always has exactly one entry, the earth from PlanetManager.
        /// </summary>
        public override List<IMaterialBase> GetPlanets()
        {
            return new List<IMaterialBase>() { m_PlanetManager.GetEarth() };
        }

        /// <summary>
        /// リストを得る。
        /// </summary>
        /// <returns>Groundのリスト</returns>
        public GroundManager GetGroundManager()
        {
            return m_GroundManager;
        }

        /// <summary>
        /// 地球の半径を返す
        /// </summary>
        /// <returns>半径</returns>
        public float GetEarthRadius()
        {
            // This and the coordinate helpers below all ask the earth object for the answer;
            // nothing is cached here.
            return m_PlanetManager.GetEarth().GetRadius();
        }

        /// <summary>
        /// 与えられた座標からこの球体の緯度を算出する
        /// </summary>
        /// <param name="inLantitude">座標</param>
        /// <returns>緯度</returns>
        public float Lantitude( Vector3 inLantitude )
        {
            return m_PlanetManager.GetEarth().Latitude( inLantitude );
        }

        /// <summary>
        /// 与えられた座標からこの球体の緯度文字列を作る
        /// W/Eを含む
        /// </summary>
        /// <param name="inLantitude">座標</param>
        /// <returns>緯度文字列</returns>
        public string LantitudeString( Vector3 inLantitude )
        {
            return m_PlanetManager.GetEarth().LatitudeString( inLantitude );
        }

        /// <summary>
        /// 与えられた座標からこの球体の経度を算出する
        /// </summary>
        /// <param name="inLongtitude">座標</param>
        /// <returns>経度</returns>
        public float Longtitude( Vector3 inLongtitude )
        {
            return m_PlanetManager.GetEarth().Longitude( inLongtitude );
        }

        /// <summary>
        /// 与えられた座標からこの球体の経度文字列を作る
        /// N/Sを含む
        /// </summary>
        /// <param name="inLongtitude">座標</param>
        /// <returns>経度文字列</returns>
        public string LongtitudeString( Vector3 inLongtitude )
        {
            return m_PlanetManager.GetEarth().LongtitudeString( inLongtitude );
        }

        /// <summary>
        /// 球体を返す
        /// </summary>
        /// <returns>球体</returns>
        public BoundingSphere GetEarthSphere()
        {
            // This sphere comes from the planet manager, not m_Creator, so SetEarthCenter does not
            // go through this path.
            return m_PlanetManager.GetEarth().GetTransformedSphere();
        }
        
        // 継承
        public override Vector3 GetEarthCenter()
        {
            // The overridden gravity members forward to m_Creator unchanged.
            return m_Creator.GetEarthCenter();
        }

        public override Vector3 CalcAddEpsilon( Vector3 inTrans )
        {
            return m_Creator.CalcAddEpsilon( inTrans );
        }

        public override Vector3 CalcAddPos( Vector3 inTrans, float val )
        {
            return m_Creator.CalcAddPos( inTrans, val );
        }

        public override Vector3 GetGravityDir( Vector3 inDir )
        {
            return m_Creator.GetGravityDir( inDir );
        }

        public override Vector3 GetGravity( Vector3 inTrans )
        {
            return m_Creator.GetGravity( inTrans );
        }

        /// <summary>
        /// 重力加速度とその方向を得る、時間で演算する
        /// </summary>
        /// <param name="inTrans">現在の加速度</param>
        /// <param name="inTime">時間</param>
        /// <returns>向きと大きさを求めた加速度</returns>
        public Vector3 GetGravity( Vector3 inTrans, TimeSpan inTime )
        {
            // Multiplies the per-millisecond value by the elapsed time, so a 16 ms frame returns
            // the gravity vector times 16.
            return m_Creator.GetGravity( inTrans ) * 
                ( float )inTime.TotalMilliseconds;
        }

        /// <summary>
        /// 球体の中心座標を更新
        /// </summary>
        /// <param name="inCenter">中心座標</param>
        public void SetEarthCenter( Vector3 inCenter )
        {
            // The new center goes to m_Creator, the same object GetEarthCenter and the gravity
            // methods query.
            m_Creator.SetEarthCenter( inCenter );
        }
    }
}
