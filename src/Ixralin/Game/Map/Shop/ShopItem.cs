/*
 * Immutable shop entry pairing a price with the ID of the item it sells; both values are set once
 * in the constructor and only read afterwards.
 */
using Ixralin.Lib.Map.Shop;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Merchandices;
using Ixralin.Lib.File.CsvLoader;

namespace Ixralin.Game.Map.Shop
{
    /// <summary>
    /// ショップデータ
    /// </summary>
    public class ShopItem
    {
        private int m_Cost;              // かかる金
        private int m_ItemID;            // アイテムID

        /// <summary>
        /// Cost comes first, then item ID; both are ints, so swapped arguments still compile.
        /// </summary>
        public ShopItem(int inCost, int inItemID)
        {
            m_ItemID = inItemID;
            m_Cost = inCost;
        }

        public int GetCost()
        {
            return m_Cost;
        } 

        public int GetItemID()
        {
            return m_ItemID;
        }        
    }
}
