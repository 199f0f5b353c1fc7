/*
 * Loads a list of MapObjectXML records from an XMLAssetBinary once, in the constructor, and builds
 * an int-keyed dictionary from that same list. All later reads go through the base class's
 * CloneList and CloneHash helpers. Nothing in this class changes either collection after
 * construction.
 */
using System.Collections.Generic;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Designe.DB;
using Microsoft.Xna.Framework;
using Ixralin.Lib.Asset.Map;
using Ralbetro.IO.Device;
using Ralbetro.Xna.Asset;
namespace Ixralin.DB
{
    /// <summary>
    /// マップマネージャー
    /// </summary>
    public class MapXMLManager : AplManagerBase<MapObjectXML, MapObjectXML>
    {
        /// <summary>
        /// 隊列
        /// </summary>
        List<MapObjectXML> m_Formations;

        /// <summary>
        /// IDの隊列
        /// </summary>
        Dictionary<int, MapObjectXML> m_FormationHash;

        /// <summary>
        /// 隊列情報のマネージャー
        /// </summary>
        /// <param name="inBinary"></param>
        public MapXMLManager(XMLAssetBinary inBinary)
        {
            m_Formations = inBinary.LoadList<MapObjectXML>();
        
            // Built from the list just loaded, so Find and Gets always read the same records. The
            // dictionary and the list are never changed afterwards.
            m_FormationHash = CreateHashDictionary(m_Formations);
        }

        /// <summary>
        /// Xml化
        /// </summary>
        /// <returns></returns>
        public override List<MapObjectXML> ToOrgData()
        {
            // Because both type arguments of the base class are MapObjectXML, the data handed back
            // for XML conversion is the same as what Gets returns.
            return CloneList(m_Formations);
        }

        /// <summary>
        /// 隊列をすべて取得する
        /// </summary>
        /// <returns></returns>
        public override List<MapObjectXML> Gets()
        {
            return CloneList(m_Formations);
        }

        /// <summary>
        /// 隊列の検索
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MapObjectXML Find(int id)
        {
            // The lookup goes through the base class's CloneHash on the dictionary built in the
            // constructor, using the id as the key.
            return CloneHash(m_FormationHash, id);
        }
    }
}
