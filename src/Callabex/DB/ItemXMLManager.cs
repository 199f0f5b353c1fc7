/*
 * Loads item records from an XML asset binary into a list and an ID-keyed dictionary built from
 * that list. Gets and ToOrgData both return the list through the base class's CloneList helper,
 * and Find looks an ID up through CloneHash.
 */
using System.Collections.Generic;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Asset;
using GameLib.Asset.Item;
using Ralbetro.Designe.DB;

namespace Callabex.DB
{
	/// <summary>
	/// アイテム管理
	/// </summary>
	public class ItemXMLManager : AplManagerBase<ItemObjectXML, ItemObjectXML>
	{
		private List<ItemObjectXML> m_Formations;
		private Dictionary<int, ItemObjectXML> m_FormationHash;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inBinary"></param>
		public ItemXMLManager(XMLAssetBinary inBinary)
		{
			m_Formations		= inBinary.LoadList<ItemObjectXML>();
			// The dictionary is built from the list just loaded, so the list must be filled first.
			m_FormationHash		= CreateHashDictionary<ItemObjectXML>(m_Formations);
		}

		/// <summary>
		/// アセットを書き出す
		/// </summary>
		/// <returns></returns>
		public override List<ItemObjectXML> ToOrgData()
		{
			return CloneList(m_Formations);
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public override List<ItemObjectXML> Gets()
		{
			return CloneList(m_Formations);
		}

		/// <summary>
		/// 検索
		/// </summary>
		public ItemObjectXML Find(int id)
		{
			return CloneHash(m_FormationHash, id);
		}
	}
}
