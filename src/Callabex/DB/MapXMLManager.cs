/*
 * Loads every MapObjectXML record from an XMLAssetBinary once, keeps it both as a list and as an
 * id-keyed dictionary, and answers reads through CloneList and CloneHash rather than handing out
 * the stored collections.
 */
using System.Collections.Generic;
using Callabex.Lib.Asset.Map;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Asset;

namespace Callabex.DB
{
    public class MapXMLManager : AplManagerBase<MapObjectXML, MapObjectXML>
    {
        private List<MapObjectXML> m_Formations;
        private Dictionary<int, MapObjectXML> m_FormationHash;
        public MapXMLManager(XMLAssetBinary inBinary)
        {
            m_Formations = inBinary.LoadList<MapObjectXML>();
            // Built once from the loaded list; Find looks ids up here, while ToOrgData and Gets
            // both work from the list.
            m_FormationHash = CreateHashDictionary<MapObjectXML>(m_Formations);
        }

        public override List<MapObjectXML> ToOrgData()
        {
            return CloneList(m_Formations);
        }

        public override List<MapObjectXML> Gets()
        {
            return CloneList(m_Formations);
        }

        public MapObjectXML Find(int id)
        {
            return CloneHash<MapObjectXML>(m_FormationHash, id);
        }
    }
}
