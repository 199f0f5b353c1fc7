/*
 * Tests planet objects against one PlanetType fixed at construction: IsHit is true only when the
 * object's GetPlanetType result equals it.
 */
using Ralbetro.Xna.CRTTI;
using Ixralin.Lib.Asset.Map;
using Ixralin.Game.Map.Planet;

namespace Ixralin.Game.Map
{
    /// <summary>
    /// 惑星探し
    /// </summary>
    public class PlanetFinder 
    {
        private PlanetType m_Type;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlanetFinder(PlanetType inType)
        {
            m_Type = inType;
        }

        /// <summary>
        /// 一致しているか
        /// </summary>
        public bool IsHit(PlanetObjectBase inObj)
        {
            // A null inObj throws NullReferenceException here.
            return inObj.GetPlanetType() == m_Type;
        }
    }
}
