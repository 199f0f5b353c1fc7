/*
 * Builds planet objects from map XML entries, registers each one with the base manager, and keeps
 * references to the sun and the earth. GetNorth and GetSouth go through the stored earth, so they
 * need an EARTH entry to have been added first.
 */
using Microsoft.Xna.Framework;

using Callabex.Lib.Asset.Map;





namespace Callabex.Game.Map.Planet {
    public class PlanetManager :ManagerBase<PlanetObjectBase> {
        GravityCreator m_Creator;

        PlanetSun m_Sun;
        PlanetEarth m_Earth;
        public PlanetManager(GameDevice inInit, GravityCreator inCreator)
            : base(inInit, 1) {
                this.m_Creator = inCreator;
        }

        public DirectionObject GetNorth() {
            return m_Earth.North();
        }

        public DirectionObject GetSouth() {
            return m_Earth.South();
        }
        
        /// <summary>
        /// Every created planet is registered. If several SUN or EARTH entries are added, the last
        /// one of each type is the one kept in the field.
        /// </summary>
        public void AddObject(PlanetInMapXML inPlanet, GroundHitter inHitter) {
            PlanetObjectBase planet = CreatePlanet(inPlanet, inHitter);
            this.AddObject(planet);
            if (planet.GetPlanetType() == PlanetType.SUN) {
                this.m_Sun = (PlanetSun)planet;
            }
            if (planet.GetPlanetType() == PlanetType.EARTH) {
                this.m_Earth = (PlanetEarth)planet;
            }
        }

        public PlanetEarth GetEarth() {
            return this.m_Earth;
        }

        public PlanetSun GetSun() {
            return this.m_Sun;
        }

        /// <summary>
        /// The earth is built with the ground hitter, and the other types with the gravity creator.
        /// MAR maps to PlanetOther and METEORITE to PlanetCommet, and any other type throws
        /// ArgumentException carrying the type name.
        /// </summary>
        private PlanetObjectBase CreatePlanet(PlanetInMapXML inPlanet, GroundHitter inHitter) {
            switch (inPlanet.PlanetType) {
                case PlanetType.EARTH: return new PlanetEarth(Device(),inHitter, inPlanet);
                case PlanetType.SUN: return new PlanetSun(Device(),m_Creator, inPlanet);
                case PlanetType.MAR: return new PlanetOther(Device(),m_Creator, inPlanet);
                case PlanetType.METEORITE: return new PlanetCommet(Device(),m_Creator, inPlanet);
                default: throw new System.ArgumentException(inPlanet.PlanetType.ToString());
            }
        }
    }
}
