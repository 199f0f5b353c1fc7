/*
 * Holds one map's placement record, keyed by MapID. Its planet, ground, item, soldier and building
 * lists start empty when the XML omits them. Check first requires both an EARTH and a SUN planet.
 * It then requires every warp ground to carry GroundWarpXML data whose target map exists, and
 * finally looks up every soldier ID and building ID in the DB. Each InvalidDataException names the
 * map.
 */
using System.Collections.Generic;
using System.IO;
using Ralbetro.Designe.DB;

namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップ一枚分の配置データ
    /// </summary>
    public class MapObjectXML : AplRecordBase
    {
        public int MapID;
        public string m_DefaultSongPath;
        public List<PlanetInMapXML> Planets = new List<PlanetInMapXML>();
        public List<GroundInMapXML> Backs = new List<GroundInMapXML>();
        public List<ItemInMapXML> Items = new List<ItemInMapXML>();
        public List<SoldierInMapXML> Soldiers = new List<SoldierInMapXML>();
        public List<BuildInMapXML> Shops = new List<BuildInMapXML>();

        public override int GetID()
        {
            return MapID;
        }

        /// <summary>
        /// 地球と太陽があること、ワープ先と兵士と建物のIDがDBにあること
        /// </summary>
        public override void Check(SukDBBase inDB)
        {
            // Both kinds must be present; extra planets of any type, duplicates included, are
            // allowed.
            if (!Planets.Exists(p => p.PlanetType == PlanetType.EARTH) || !Planets.Exists(p => p.PlanetType == PlanetType.SUN))
            {
                throw new InvalidDataException("地球と太陽が要るよ MapID=" + MapID);
            }
            foreach (GroundInMapXML back in Backs)
            {
                if (back.GetBackgroundType() == GroundType.WARP_GROUND)
                {
                    // An as-cast, so a missing sub element, or one of another type, gives null and
                    // throws below.
                    GroundWarpXML warp = back.m_SubXML as GroundWarpXML;
                    if (warp == null)
                    {
                        throw new InvalidDataException("ワープ先がないよ MapID=" + MapID);
                    }
                    inDB.FindMap(warp.WarpMapID);
                }
            }
            foreach (SoldierInMapXML soldier in Soldiers)
            {
                inDB.FindSoldier(soldier.SoldierID);
            }
            foreach (BuildInMapXML shop in Shops)
            {
                inDB.FindBuild(shop.BuildID);
            }
        }
    }
}
