/*
 * Abstract base for a stock of one item: it holds the item and sprite ids, a count and an infinity
 * flag, and leaves the use effect and the item type to subclasses.
 */
using Callabex.Game.Map.Soldier;
using GameLib.Asset.Item;
using Callabex.Lib.Asset.Item;

namespace Callabex.Game.Map.Item
{
    public abstract class ItemObjectBase : GameTaskObject
    {
        public abstract void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice);
        private int m_ItemID;
        private int m_SpriteID;
        private int m_ItemNum;
        private bool m_IsInfinity;
        public ItemObjectBase(GameDevice inDevice, ItemObjectXML inXML)
            :base(inDevice,1)
        {
            m_ItemID = inXML.ItemID;
            m_SpriteID = inXML.m_SpriteID;
            // Both constructors start the count at zero, so a new item is empty until AddItem is
            // called.
            m_ItemNum = 0;
            m_IsInfinity = inXML.IsInfinity;
        }
        /// <summary>
        /// An infinite item counts as alive even with zero stock.
        /// </summary>
        public bool IsAlive() { return m_IsInfinity || m_ItemNum > 0; }
        public ItemObjectBase(GameDevice inDevice,int inItemID, int inSpriteID)
            :base(inDevice,1)
        {
            m_ItemID = inItemID;
            m_SpriteID = inSpriteID;
            m_ItemNum = 0;
            m_IsInfinity = false;
        }
        public void SetInfinity(bool isInfinity) { m_IsInfinity = isInfinity; }
        public bool GetInfinity() { return m_IsInfinity; }
        public void AddItem(int inAddNum) {
            m_ItemNum += inAddNum;
            // The item disposes itself once the count reaches zero or below, infinite or not: a
            // count of 1 plus -1 gives 0 and disposes it, and adding 0 to a new item disposes it
            // too.
            if (m_ItemNum <= 0) { Dispose(); }
        }
        public int GetItemID() { return m_ItemID; }
        public int GetSpriteID() { return m_SpriteID; }
        public int GetItemNum() { return m_ItemNum; }
        public bool IsEmpty() { return m_ItemNum <= 0; }
        public abstract ItemType GetItemType();
        public virtual void OnEquip() { }
        public virtual void OnNotEquip() { }
    }
}
