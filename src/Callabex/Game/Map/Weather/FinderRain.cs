/*
 * Picks falling objects that have reached the earth: IsCompare returns true when a falling
 * object's transformed bounding sphere meets the earth's sphere taken from the PlanetManager.
 */
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Weather.Falls;

namespace Callabex.Game.Map.Weather
{
    public class FinderRain
    {
        /// <summary>
        /// 惑星マネージャ
        /// </summary>
        private PlanetManager m_PlanetManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FinderRain(PlanetManager inPlanetManager)
        {
            this.m_PlanetManager = inPlanetManager;
        }

        /// <summary>
        /// 探しもの
        /// </summary>
        /// <param name="inFall"></param>
        /// <returns></returns>
        public bool IsCompare(FallObject inFall )
        {
            BoundingSphere fallSphere = inFall.GetDraw3D().GetTransformedSphere();
            BoundingSphere earthSphere = m_PlanetManager.GetEarth().GetTransformedSphere();
            // Touching counts: spheres of radius 1 and 10 with centres 11 apart intersect.
            return fallSphere.Intersects(earthSphere);
        }
    }
}
