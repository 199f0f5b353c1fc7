/*
 * Loads the SoldierObjectXML records from a binary asset once, in the constructor, and indexes
 * them by int id with CreateHashDictionary. Both list getters return CloneList of that one loaded
 * list, and Find goes through CloneHash on the dictionary built from the same list.
 */
using System.Collections.Generic;
using Ixralin.Lib.Asset;
using Ixralin.Lib.Asset.Soldier;
using Ralbetro.Xna.Asset;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Maths.Picking;

namespace Ixralin.DB
{
    public class SoldierXMLManager : AplManagerBase<SoldierObjectXML, SoldierObjectXML>
    {
        private List<SoldierObjectXML> m_Formations;
        private Dictionary<int, SoldierObjectXML> m_FormationHash;
        public SoldierXMLManager(XMLAssetBinary inBinary)
        {
            m_Formations = inBinary.LoadList<SoldierObjectXML>();
            m_FormationHash = CreateHashDictionary<SoldierObjectXML>(m_Formations);
        }

        public override List<SoldierObjectXML> ToOrgData()
        {
            return CloneList(m_Formations);
        }


        public override List<SoldierObjectXML> Gets()
        {
            return CloneList(m_Formations);
        }

        public SoldierObjectXML Find(int id)
        {
            return CloneHash(m_FormationHash, id);
        }
        
    }
}
