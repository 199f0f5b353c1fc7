/*
 * Collects the game's XML asset managers behind the SukDBBase lookup methods, all reading from one
 * XMLAssetBinary built over the graphics manager. The constructor loads the wrap config first,
 * builds every manager from that shared reader, and only then runs Check on each one with this DB,
 * so each check sees a fully built database. Get methods return each manager's data list. Find
 * methods forward an ID to the matching manager. CreateSprite turns a sprite record, chosen by ID
 * or by name, into a DrawSprite using the same graphics manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callabex.Lib.Asset;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Asset.Build;
using Ralbetro.Xna.Asset;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Callabex.Lib.Asset.Config;
using Ralbetro.Designe.DB;
using System.IO;
using Callabex.Lib.Asset.Soldier;
using GameLib.Asset.Item;

namespace Callabex.DB
{
    public class IxralinDB : SukDBBase, Ralbetro.Xna.IXnaManager
    {
        MapXMLManager m_MapManager;
        SpriteXMLManager m_SpriteManager;
        SoldierXMLManager m_SoldierManager;
        ItemXMLManager m_ItemManager;
        SceneXMLManager m_SceneManager;
        WrapConfigXML m_Wrap;
        BuildXMLManager m_BuildManager;
        protected GraphicsManager m_GraphicsMr;

        /// <summary>
        /// Forwards straight to the graphics manager this DB was built with.
        /// </summary>
        public T Load<T>(string inFilePath)
        {
            return m_GraphicsMr.Load<T>(inFilePath);
        }

        public void LoadContents()
        {

        }

        public void Update()
        {

        }



        public override List<SpriteObjectXML> GetSprites()
        {
            return m_SpriteManager.ToOrgData();
        }

        public override List<MapObjectXML> GetMaps()
        {
            return m_MapManager.ToOrgData();
        }

        public override WrapConfigXML GetConfig()
        {
            // Hands out the result of Clone cast back to WrapConfigXML, so the stored m_Wrap
            // instance itself is never returned.
            return (WrapConfigXML)m_Wrap.Clone();
        }

        public override List<SoldierObjectXML> GetSoldiers()
        {
            return m_SoldierManager.ToOrgData();
        }

        public override List<ItemObjectXML> GetItems()
        {
            return m_ItemManager.ToOrgData();
        }

        public override List<Callabex.Lib.Asset.Scene.SceneObjectXML> GetScenes()
        {
            // Scenes can be found by ID through m_SceneManager, but listing them always throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public override SpriteObjectXML FindSprite(int inID)
        {
            return m_SpriteManager.Find(inID);
        }

        public override Callabex.Lib.Asset.Scene.SceneObjectXML FindScene(int inID)
        {
            return m_SceneManager.Find(inID);
        }

        public override MapObjectXML FindMap(int inID)
        {
            return m_MapManager.Find(inID);
        }

        public override BuildObjectXML FindBuild(int inID)
        {
            return m_BuildManager.Find(inID);
        }

        public override List<BuildObjectXML> GetBuilds()
        {
            // Builds are listed through Gets, while sprites, maps, soldiers and items go through
            // ToOrgData.
            return m_BuildManager.Gets();
        }

        public override ItemObjectXML FindItem(int inID)
        {
            return m_ItemManager.Find(inID);
        }

        public override SoldierObjectXML FindSoldier(int inID)
        {
            return m_SoldierManager.Find(inID);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxralinDB(GraphicsManager inGraphics)
        {
            m_GraphicsMr = inGraphics;
            
            // One reader feeds every manager below, so all of them load from the same asset
            // source.
            XMLAssetBinary xml = new XMLAssetBinary(inGraphics);
                m_Wrap = xml.Load<WrapConfigXML>();
            
                m_SpriteManager = new SpriteXMLManager(xml);
            m_MapManager = new MapXMLManager(xml);
            m_SoldierManager = new SoldierXMLManager(xml);
            m_ItemManager = new ItemXMLManager(xml);
            m_SceneManager = new SceneXMLManager(xml);
            m_BuildManager = new BuildXMLManager(xml);

            // Checks start only after all managers and the config are assigned, because each check
            // receives this whole DB and every Find method must already work. The order is config,
            // builds, sprites, maps, soldiers, items, scenes.
            m_Wrap.Check(this);
            m_BuildManager.Check(this);
            m_SpriteManager.Check(this);
            m_MapManager.Check(this);
            m_SoldierManager.Check(this);
            m_ItemManager.Check(this);
            m_SceneManager.Check(this);
        }

        public DrawSprite CreateSprite(int inID)
        {
            // Looks up the record by ID and builds the drawable with the graphics manager held by
            // this DB.
            return FindSprite(inID).Create(m_GraphicsMr);
        }

        public DrawSprite CreateSprite(String inKey)
        {
            // Scans every sprite record linearly and compares GetName with the key. The first
            // match is built and returned at once, and later records with the same name are
            // ignored. If nothing matches, a KeyNotFoundException is thrown with the key appended
            // to its message. TitleDraw, for example, asks for "TitleMangaString" this way.
            var list = from x in GetSprites()
                       where x.GetName() == inKey
                       select x;
            foreach(SpriteObjectXML sprite in list){
                return sprite.Create(m_GraphicsMr);
            }
            throw new KeyNotFoundException("そのようなキーはないよ"+inKey);        
        }
    }
}
