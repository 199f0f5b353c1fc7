/*
 * Holds the SceneObjectXML records read from an XML asset binary, stored both as a list and as a
 * dictionary keyed by id. The list accessors pass through the base CloneList helper, and Find
 * looks an id up through CloneHash.
 */
using System.Collections.Generic;

using Callabex.Lib.Asset.Scene;


using Ralbetro.Xna.Asset;
using Ralbetro.Designe.DB;


namespace Callabex.DB {
    public class SceneXMLManager : AplManagerBase<SceneObjectXML, SceneObjectXML> {
        private List<SceneObjectXML> m_Formations;
        private Dictionary<int, SceneObjectXML> m_FormationHash;

        public SceneXMLManager(XMLAssetBinary inBinary) {
            // Loading happens only here, so no later call re-reads the binary; every accessor
            // works from these two fields.
            this.m_Formations = inBinary.LoadList<SceneObjectXML>();
            this.m_FormationHash = CreateHashDictionary(m_Formations);
        }

        public override List<SceneObjectXML> ToOrgData() {
            return CloneList(m_Formations);
        }

        public override List<SceneObjectXML> Gets() {
            return CloneList(m_Formations);
        }

        public SceneObjectXML Find(int id) {
            return CloneHash(m_FormationHash, id);
        }

    }
}
