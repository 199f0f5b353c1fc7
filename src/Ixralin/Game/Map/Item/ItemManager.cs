/*
 * Builds item objects from database entries and keeps them keyed by effect type. AddHaveItem looks
 * the entry up and lets Create choose the concrete item class, handing it only the managers it
 * needs. It then sets the item's equip flag from the current equip count and stores the item.
 * Observers registered here are passed on to the dictionary's new and delete events.
 */
using System;
using System.Collections.Generic;
using Ixralin.Game.Asset;
using Ixralin.Game.Map.Camera;
using Ixralin.Game.Map.Item.Effect;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Weather;
using Ixralin.Lib.Asset.Item;
using Ralbetro;
using Ralbetro.Designe;
using GameLib.Asset.Item;

namespace Ixralin.Game.Map.Item
{
    public class ItemManager : GameTaskObject
    {
        /// <summary>
        /// Upper bound on equipped items; items added beyond it are still stored but left
        /// unequipped.
        /// </summary>
        public const int MAX_HAVE_ITEM = 10;

        private GroundHitter m_Hitter;
        private SoldierManager m_Soldier;
        private WetherManager m_Wether;
        private TreeManager m_Planet;
        private CameraManager m_CameraManager;
        private SukDictionary<ItemEffectType, ItemObjectBase> m_Dictionary;

        public ItemManager(GameDevice inInit, SoldierManager inSoldier, GroundHitter inCreator
            , WetherManager inWether, TreeManager inPlanet, CameraManager inCamera)
            : base(inInit)
        {
            m_Hitter = inCreator;
            m_Soldier = inSoldier;
            m_Wether = inWether;
            m_Planet = inPlanet;
            m_CameraManager = inCamera;
            m_Dictionary = new SukDictionary<ItemEffectType, ItemObjectBase>();
        }

        public void AddHaveItem(int inID)
        {
            var item = Create(DB().FindItem(inID));
            // The count is taken before the Add, so the new item is not included: with 9 already
            // equipped it becomes the tenth, and with 10 it stays unequipped.
            item.SetIsEquip(GetEquipCount() < MAX_HAVE_ITEM);
            m_Dictionary.Add(item.GetItemType(), item);
        }

        public void AddNewEvent(Observers<ItemObjectBase>.Observer inObserver)
        {
            m_Dictionary.AddNewEvent(inObserver);
        }

        public void AddDeleteEvent(Observers<ItemObjectBase>.Observer inObserver)
        {
            m_Dictionary.AddDeleteEvent(inObserver);
        }

        public int GetEquipCount()
        {
            // Counts by testing every stored item with CompareEquip, so the cost grows with the
            // number of items held.
            return m_Dictionary.FindAll(CompareEquip).Count;
        }

        public bool IsCompas()
        {
            return m_Dictionary.Get(ItemEffectType.COMPASS).GetIsEquip();
        }

        private static bool CompareEquip(ItemObjectBase inItem)
        {
            return inItem.GetIsEquip();
        }

        /// <summary>
        /// A ValueCollection is a view over its dictionary, so callers see items added later
        /// without calling again.
        /// </summary>
        public Dictionary<ItemEffectType, ItemObjectBase>.ValueCollection GetsValue()
        {
            return m_Dictionary.GetsValue();
        }

        private ItemObjectBase Create(ItemObjectXML inXML)
        {
            // The effect type in the XML picks the class; any type not listed here throws.
            switch (inXML.GetEffectXML().GetItemType())
            {
                case ItemEffectType.COMPASS:
                    return new ItemCompas(inXML);
                case ItemEffectType.FLY:
                    return new ItemFly(inXML, m_Soldier, m_Hitter);
                case ItemEffectType.RAIN_ADD:
                    return new ItemRainAdd(inXML, m_Wether);
                case ItemEffectType.RETURN:
                    return new ItemGoHome(inXML, m_Hitter, m_Soldier, m_CameraManager);
                case ItemEffectType.THUNDER_STRIKE:
                    return new ItemThunder(inXML);
                case ItemEffectType.TORNADE:
                    return new ItemTornade(inXML, m_Wether);
                case ItemEffectType.TREE_ADD:
                    return new ItemTreeAdd(inXML, m_Hitter, m_Soldier,m_Planet);
                case ItemEffectType.ZOON:
                    return new ItemZoon(inXML, m_Soldier);
                default:
                    throw new Exception();
            }
        }
    }
}
