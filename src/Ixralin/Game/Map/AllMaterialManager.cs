/*
 * Gathers the materials of several typed managers into one flat list. Each Add copies a manager's
 * items at that moment, so later changes to that manager do not show here. Gets returns a
 * read-only view.
 */
using System.Collections.Generic;

namespace Ixralin.Game.Map {
	public class AllMaterialManager {
		private List<MaterialBase> m_Materials;
		public AllMaterialManager() {
			m_Materials = new List<MaterialBase>();
		}

		public void Add<T>(ManagerBase<T> inManager) where T:MaterialBase{
			m_Materials.AddRange(inManager.Gets());
		}

		public System.Collections.ObjectModel.ReadOnlyCollection<MaterialBase> Gets() {
			return m_Materials.AsReadOnly();
		}
	}
}
