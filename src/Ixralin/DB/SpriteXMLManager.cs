/*
 * Loads all SpriteObjectXML records from one binary asset when constructed and keeps them both as
 * a list and as an id-keyed dictionary. Gets, ToOrgData and Find answer through the base helpers
 * CloneList and CloneHash instead of returning the fields themselves.
 */
using System;
using System.Collections.Generic;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Asset;

namespace Ixralin.DB
{
	public class SpriteXMLManager : AplManagerBase<SpriteObjectXML, SpriteObjectXML>
	{
		private List<SpriteObjectXML> m_Formations;
		private Dictionary<Int32, SpriteObjectXML> m_FormationHash;

		public SpriteXMLManager(XMLAssetBinary inBinary)
		{
			m_Formations = inBinary.LoadList<SpriteObjectXML>();
			// The dictionary is built once from the loaded list, and nothing here changes either
			// collection afterwards.
			m_FormationHash = CreateHashDictionary(m_Formations);
		}

		/* Virtual Method:ToOrgData*/
		public override List<SpriteObjectXML> ToOrgData()
		{
			return CloneList(m_Formations);
		}

		/* Virtual Constant Method:Gets */
		public override List<SpriteObjectXML> Gets()
		{
			return CloneList(m_Formations);
		}

		/* Method:Find  */
		public SpriteObjectXML Find(int id)
		{
			return CloneHash<SpriteObjectXML>(m_FormationHash, id);
		}

	}
}
