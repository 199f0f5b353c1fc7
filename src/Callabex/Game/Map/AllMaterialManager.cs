/*
 * Gathers materials from typed managers into one flat list that can be read as MaterialBase.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Callabex.Game.Map
{
    public class AllMaterialManager
    {
        private List<MaterialBase> m_Materials;

        public AllMaterialManager()
        {
            m_Materials = new List<MaterialBase>();
        }

        public void Add<T>(ManagerBase<T> inManager) where T:MaterialBase
        {
            // AddRange copies the items the manager holds at this moment. Adding the same manager
            // twice duplicates its entries, and items it gains later are not picked up.
            m_Materials.AddRange(inManager.Gets());
        }

        public ReadOnlyCollection<MaterialBase> Gets()
        {
            return m_Materials.AsReadOnly();
        }

      
    }
}
