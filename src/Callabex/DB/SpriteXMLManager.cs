/*
 * Loads the sprite object records from an XML asset binary once in the constructor. It keeps them
 * as a list and as an id-keyed dictionary built from that list. ToOrgData, Gets and Find then
 * answer through the base class helpers CloneList and CloneHash.
 */
using System.Collections.Generic;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Asset;

namespace Callabex.DB
{
    public class SpriteXMLManager : AplManagerBase<SpriteObjectXML, SpriteObjectXML>
    {
        List<SpriteObjectXML> m_Formations;
        Dictionary<int, SpriteObjectXML> m_FormationHash;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inBinary">バイナリ</param>
        public SpriteXMLManager(XMLAssetBinary inBinary)
        {
            m_Formations = inBinary.LoadList<SpriteObjectXML>();
            // The dictionary is built from the list loaded on the line above, so these two steps
            // must stay in this order.
            m_FormationHash = CreateHashDictionary(m_Formations);
        }

        public override List<SpriteObjectXML> ToOrgData()
        {
            return CloneList(m_Formations);
        }

        public override List<SpriteObjectXML> Gets()
        {
            // Gets and ToOrgData read the same stored list through the same helper, so they return
            // matching results.
            return CloneList(m_Formations);
        }
        public SpriteObjectXML Find(int id)
        {
            return CloneHash(m_FormationHash, id);
        }


    }
}
