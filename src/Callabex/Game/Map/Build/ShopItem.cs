/*
 * Holds a shop entry's cost and item ID, fixed when it is built and exposed only through getters.
 */
namespace Callabex.Game.Map.Build
{
    /// <summary>
    /// ショップのアイテム子供クラス
    /// </summary>
    public class ShopItem
    {
        private int m_Cost;
        private int m_ItemID;

        /// <summary>
        /// Argument order is cost first, then item ID.
        /// </summary>
        public ShopItem( int inCost, int inItemID )
        {
            m_ItemID = inItemID;
            m_Cost = inCost;
        }

        /// <summary>
        /// 料金を返す
        /// </summary>
        public int GetCost()
        {
            return m_Cost;
        }

        /// <summary>
        /// アイテムIDを返す
        /// </summary>
        public int GetItemID()
        {
            return m_ItemID;
        }
    }
}
