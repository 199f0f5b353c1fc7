/*
 * Holds one weather event as a fixed record of the area it covers, its weather kind and the object
 * that caused it, all set in the constructor with no setters.
 */
using Callabex.Game.Map.Weather;
using Callabex.Lib;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.WeatherEvents
{
    public class WeatherEventObject
    {
        /// <summary>
        /// BoundingSphere is a struct, so GetSphere returns a copy and callers cannot resize the
        /// stored area through it.
        /// </summary>
        private BoundingSphere m_Sphere;
        private WetherEnum m_Enum;
        private IMaterialBase m_Material;
        public WeatherEventObject(BoundingSphere inSphere, IMaterialBase inMaterial, WetherEnum inEnum)
        {
            m_Sphere = inSphere;
            m_Enum = inEnum;
            m_Material = inMaterial;
        }
        /// <summary>
        /// 天候を取得する
        /// </summary>
        public WetherEnum GetEnum() { return m_Enum; }
        /// <summary>
        /// 円を取得する
        /// </summary>
        public BoundingSphere GetSphere() { return m_Sphere; }
        /// <summary>
        /// 発生元を取得する
        /// </summary>
        public IMaterialBase GetMaterial() { return m_Material; }
    }
}
