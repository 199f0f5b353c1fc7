/*
 * Loads item definitions once from an XML asset binary, keeps them as a list and as an id-keyed
 * dictionary built by the base class, and serves every read through the base clone helpers.
 */
using System.Collections.Generic;
using Ixralin.GameLib.Asset.Item;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Asset;

namespace Ixralin.DB
{
    public class ItemXMLManager:
		AplManagerBase<ItemObjectXML, ItemObjectXML>
    {
		private List<ItemObjectXML> m_Formations;
		private Dictionary<int, ItemObjectXML> m_FormationHash;

		public ItemXMLManager(XMLAssetBinary inBinary)
		{
			this.m_Formations = inBinary.LoadList<ItemObjectXML>();
			this.m_FormationHash = base.CreateHashDictionary<ItemObjectXML>(this.m_Formations);
		}

		public override List<ItemObjectXML> ToOrgData()
		{
			return base.CloneList<ItemObjectXML>(this.m_Formations);
		}

		public override List<ItemObjectXML> Gets()
		{
			return base.CloneList<ItemObjectXML>(this.m_Formations);
		}

		/// <summary>
		/// Looks the id up in the dictionary built in the constructor.
		/// </summary>
		public ItemObjectXML Find(int id)
		{
			return base.CloneHash<ItemObjectXML>(this.m_FormationHash, id);
		}
	}
}
