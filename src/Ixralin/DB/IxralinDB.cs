/*
 * Loads the game's asset definitions (wrap config, sprites, maps, soldiers, items) from one
 * XMLAssetBinary when constructed, then serves them as lists or by integer ID and builds drawable
 * sprites with the shared GraphicsManager. The constructor creates every manager before the first
 * Check call, and each Check receives this database, so checks run against a fully built set of
 * managers. GetConfig hands out a Clone() of the wrap config instead of the stored instance, while
 * the list getters return whatever each manager's ToOrgData gives.
 */
using System.Collections.Generic;
using System.Linq;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics;
using Ixralin.Lib.Asset.Config;
using Ralbetro.Xna.Asset;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ixralin.DB.Soldier;
using Ixralin.Lib.Asset.Soldier;
using Ixralin.Lib.Asset.Map.Planets;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Lib.Shadow;
using Ixralin.Game.Map.Earth.Continent;
using System.Collections;
using Ixralin.Lib.Shadow.Graphics;
using Ralbetro.Xna.Asset.Font;
using Ixralin.Lib.Asset;
using Ixralin.Lib.Asset.Map;
using GameLib.Asset.Item;

namespace Ixralin.DB
{
    public class IxralinDB : SukDBBase, IXnaManager
    {
        private MapXMLManager m_MapManager;
        private SpriteXMLManager m_SpriteManager;

        private SoldierXMLManager m_SoldierManager;

        private ItemXMLManager m_ItemManager;

        private WrapConfigXML m_Wrap;

        /// <summary>
        /// Forwards asset loading to the graphics manager passed to the constructor.
        /// </summary>
        public T Load<T>(string inFilePath)
        {
            return m_GraphicsMr.Load<T>(inFilePath);
        }
        /// <summary>
        /// Empty: all definitions are loaded in the constructor, and nothing changes per frame.
        /// </summary>
        public void LoadContents()
        {
        }
        public void Update()
        {
        }

        protected GraphicsManager m_GraphicsMr;

        public override List<SpriteObjectXML> GetSprites()
        {
            return m_SpriteManager.ToOrgData();
        }
        public override List<MapObjectXML> GetMaps()
        {
            return m_MapManager.ToOrgData();
        }
        public override WrapConfigXML GetConfig() { return (WrapConfigXML)m_Wrap.Clone(); }

        public override List<SoldierObjectXML> GetSoldiers()
        {
            return m_SoldierManager.ToOrgData();
        }

        public override List<ItemObjectXML> GetItems()
        {
            return m_ItemManager.ToOrgData();
        }

        public override SpriteObjectXML FindSprite(int inID)
        {
            return m_SpriteManager.Find(inID);
        }

        public override MapObjectXML FindMap(int inID)
        {
            return m_MapManager.Find(inID);
        }
        public override ItemObjectXML FindItem(int inID)
        {
            return m_ItemManager.Find(inID);
        }

        public override SoldierObjectXML FindSoldier(int inID)
        {
            return m_SoldierManager.Find(inID);
        }

        public IxralinDB(GraphicsManager inGraphics)
        {
            m_GraphicsMr = inGraphics;

            XMLAssetBinary xml = new XMLAssetBinary(inGraphics);
            m_Wrap = xml.Load<WrapConfigXML>();

            m_SpriteManager = new SpriteXMLManager(xml);
            m_MapManager = new MapXMLManager(xml);
            m_SoldierManager = new SoldierXMLManager(xml);
            m_ItemManager = new ItemXMLManager(xml);

            // Every manager already exists here, so each Check(this) sees the complete database;
            // the wrap config is checked first, then sprites, maps, soldiers and items.
            m_Wrap.Check(this);
            m_SpriteManager.Check(this);
            m_MapManager.Check(this);
            m_SoldierManager.Check(this);
            m_ItemManager.Check(this);
        }
        /// <summary>
        /// Looks the sprite definition up by ID and builds its drawable form with the shared
        /// graphics manager.
        /// </summary>
        public DrawSprite CreateSprite(int inID)
        {
            return FindSprite(inID).Create(m_GraphicsMr);
        }

        /// <summary>
        /// Returns a sprite built from the first definition, in list order, whose GetName() equals
        /// inKey, so with duplicate names the earliest wins; with no match it throws
        /// KeyNotFoundException carrying the key.
        /// </summary>
        public DrawSprite CreateSprite(string inKey)
        {
            foreach (SpriteObjectXML sprite in GetSprites().Cast<SpriteObjectXML>().Where(p => p.GetName() == inKey))
            {
                return sprite.Create(m_GraphicsMr);
            }
            throw new KeyNotFoundException("そのようなキーはないよ" + inKey);
        }
    }
}
