/*
 * Base for items built from ItemObjectXML. It keeps the ID, sprite, cost and equipped flag, and
 * routes equip changes to the OnEquip and OnNotEquip hooks, which subclasses may override.
 */
using GameLib.Asset.Item;

namespace Ixralin.Game.Map.Item
{
    public abstract class ItemObjectBase
    {
        private int m_ItemID;
        private bool m_IsEquip;
        private int m_SpriteID;
        private int m_Cost;
        public ItemObjectBase(ItemObjectXML inXML) 
        {
            m_ItemID = inXML.ItemID;
            // Items start out equipped, but OnEquip is not called here.
            m_IsEquip = true;
            m_SpriteID = inXML.m_SpriteID;
            m_Cost = inXML.Cost;
        }



        public int GetItemID()
        {
            return m_ItemID;
        }

        /// <summary>
        /// 装備
        /// </summary>
        /// <param name="isEquip"></param>
        public void SetIsEquip(bool isEquip)
        {
            m_IsEquip = isEquip;
            // The matching hook runs on every call, even when the flag does not change.
            if (m_IsEquip)
            {
                OnEquip();
            }
            else
            {
                OnNotEquip();
            }

        }

        public bool GetIsEquip()
        {
            return m_IsEquip;
        }

        public int GetSpriteID()
        {
            return m_SpriteID;
        }

        public int GetCost()
        {
            return m_Cost;
        }

        public bool IsPassive()
        {
            // A negative cost marks a passive item; a cost of zero counts as not passive.
            return m_Cost < 0;
        }

        public virtual void OnEquip()
        {

        }

        public virtual void OnNotEquip()
        {

        }

        public abstract void ItemUseAction();
        public abstract Ixralin.Lib.Asset.Item.ItemEffectType GetItemType();
    }




}
