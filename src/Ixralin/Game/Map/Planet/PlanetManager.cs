/*
 * Builds and owns the map's planets. Add turns each planet description into the matching planet
 * class, keeps it in the list, registers it as a child task, and remembers the sun and earth for
 * direct access. North and south are read from the remembered earth. Gets exposes the list
 * read-only.
 */
using System;
using Ixralin.Lib.Asset.Map;

namespace Ixralin.Game.Map.Planet
{    
    /// <summary>
    /// 惑星を管理するクラス
    /// </summary>
    public class PlanetManager: ManagerBase<PlanetObjectBase>
    {
        private GravityCreator m_Creator;
        private PlanetSun m_Sun;
        private PlanetEarth m_Earth;
        /// <summary>
        /// Every added planet in order of Add, including the sun and earth.
        /// </summary>
        private SukList<PlanetObjectBase> m_Planets;
        
        public PlanetManager(GameDevice inInit, GravityCreator inCreator)
            :base(inInit, 1)
        {
            m_Creator = inCreator;
            m_Planets = new SukList<PlanetObjectBase>();
        }

        public DirectionObject GetNorth()
        {
            // Throws NullReferenceException until an EARTH planet has been added; the same holds
            // for GetSouth.
            return m_Earth.North();
        }

        public DirectionObject GetSouth()
        {
            return m_Earth.South();
        }

        public void Add(PlanetInMapXML inPlanet, GroundHitter inHitter)
        {
            var planet = CreatePlanet(inPlanet, inHitter);
            m_Planets.Add(planet);
            AddChildTask(planet);
            // A later SUN or EARTH entry replaces the one kept earlier. The earlier planet stays
            // in the list and in the task tree.
            if (planet.GetPlanetType() == PlanetType.SUN)
            {
                m_Sun = (PlanetSun)planet;
            }
            if (planet.GetPlanetType() == PlanetType.EARTH)
            {
                m_Earth = (PlanetEarth)planet;
            }
        }

        /// <summary>
        /// 地球を返すメソッド
        /// </summary>
        /// <returns></returns>
        public PlanetEarth GetEarth()
        {
            return m_Earth;
        }


        public PlanetSun GetSun()
        {
            return m_Sun;
        }

        public override System.Collections.ObjectModel.ReadOnlyCollection<PlanetObjectBase> Gets()
        {
            return m_Planets.Gets();
        }

        private PlanetObjectBase CreatePlanet(PlanetInMapXML inPlanet, GroundHitter inHitter)
        {
            switch(inPlanet.PlanetType)
            {
                case PlanetType.EARTH:
                    // The earth is the only kind built from the ground hitter; the other kinds
                    // take the gravity creator.
                    return new PlanetEarth(Init(), inHitter, inPlanet);

                case PlanetType.SUN:
                    return new PlanetSun(Init(), m_Creator, inPlanet);

                case PlanetType.OTHER:
                    return new PlanetOther(Init(), m_Creator, inPlanet);

                case PlanetType.COMMET:
                    return new PlanetCommet(Init(), m_Creator, inPlanet);

                default:
                    // Any other type value is rejected, with the type name as the message.
                    throw new ArgumentException(inPlanet.PlanetType.ToString()); 
            }
        }
    }    
}
