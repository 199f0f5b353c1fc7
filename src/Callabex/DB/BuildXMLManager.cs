/*
 * Loads the BuildObjectXML records from an XML asset binary once at construction and keeps them as
 * a list and as an id-keyed dictionary. ToOrgData and Gets both return the result of the base
 * CloneList helper on that list, and Find returns the result of CloneHash for an id.
 */
using System.Collections.Generic;

using Callabex.Lib.Asset.Build;

using Ralbetro.Xna.Asset;
using Ralbetro.Designe.DB;


namespace Callabex.DB {
    public class BuildXMLManager : AplManagerBase<BuildObjectXML, BuildObjectXML> {
        private List<BuildObjectXML> m_Formations;
        private Dictionary<int, BuildObjectXML> m_FormationHash;

        public BuildXMLManager(XMLAssetBinary inBinary) {
            // The dictionary is built from this same list, so Find and Gets draw on one loaded
            // data set.
            this.m_Formations = inBinary.LoadList <BuildObjectXML>();
            this.m_FormationHash = CreateHashDictionary(m_Formations);
        }

        public override List<BuildObjectXML> ToOrgData() {
            return CloneList(m_Formations);
        }

        public override List<BuildObjectXML> Gets() {
            return CloneList(m_Formations);
        }

        public BuildObjectXML Find(int id) {
            return CloneHash(m_FormationHash, id);
        }

    }
}
