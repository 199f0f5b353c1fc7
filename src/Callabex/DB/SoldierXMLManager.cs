/*
 * Reads the SoldierObjectXML records from an XML asset binary at construction and indexes them by
 * id. Gets and ToOrgData return the same base CloneList result for the list, and Find returns
 * CloneHash for one id.
 */
using System.Collections.Generic;

using Callabex.Lib.Asset.Soldier;

using Ralbetro.Xna.Asset;
using Ralbetro.Designe.DB;


namespace Callabex.DB {
	public class SoldierXMLManager : AplManagerBase<SoldierObjectXML, SoldierObjectXML> {

		private List<SoldierObjectXML> m_Formations;
        private Dictionary<int, SoldierObjectXML> m_FormationHash;

        public SoldierXMLManager(XMLAssetBinary inBinary) {
            this.m_Formations = inBinary.LoadList <SoldierObjectXML>();
            // Built from the list loaded just above, so lookups by id and the full list stay
            // consistent.
            this.m_FormationHash = CreateHashDictionary(m_Formations);
		}

		public override List<SoldierObjectXML> ToOrgData() {
            return CloneList(m_Formations);
		}

		public override List<SoldierObjectXML> Gets() {
            return CloneList(m_Formations);
		}

		public SoldierObjectXML Find(int id) {
            return CloneHash(m_FormationHash, id);
		}

	}
}
