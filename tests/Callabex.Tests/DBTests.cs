using System.Collections.Generic;
using System.IO;
using Callabex.Lib.Asset.Build;
using Callabex.Lib.Asset.Config;
using Callabex.Lib.Asset.Item;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Asset.Scene;
using Callabex.Lib.Asset.Scene.Action;
using Callabex.Lib.Asset.Scene.Garud;
using Callabex.Lib.Asset.Soldier;
using GameLib.Asset.Item;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Asset;
using Xunit;

namespace Callabex.Tests
{
    public class DBTests
    {
        /// <summary>
        /// Same shape as the game's *XMLManager classes.
        /// </summary>
        private class Records<T> : AplManagerBase<T, T> where T : AplRecordBase
        {
            private List<T> m_List;
            private Dictionary<int, T> m_Hash;
            public Records(XMLAssetBinary inXml) { m_List = inXml.LoadList<T>(); m_Hash = CreateHashDictionary(m_List); }
            public override List<T> ToOrgData() { return CloneList(m_List); }
            public override List<T> Gets() { return CloneList(m_List); }
            public T Find(int inID) { return CloneHash(m_Hash, inID); }
        }

        /// <summary>
        /// The shipped data loaded the way IxralinDB loads it.
        /// </summary>
        private class ShippedDB : SukDBBase
        {
            public WrapConfigXML Config;
            public Records<SpriteObjectXML> Sprites;
            public Records<MapObjectXML> Maps;
            public Records<SoldierObjectXML> Soldiers;
            public Records<ItemObjectXML> Items;
            public Records<SceneObjectXML> Scenes;
            public Records<BuildObjectXML> Builds;

            public ShippedDB()
            {
                XMLAssetBinary xml = new XMLAssetBinary(null);
                Config = xml.Load<WrapConfigXML>();
                Sprites = new Records<SpriteObjectXML>(xml);
                Maps = new Records<MapObjectXML>(xml);
                Soldiers = new Records<SoldierObjectXML>(xml);
                Items = new Records<ItemObjectXML>(xml);
                Scenes = new Records<SceneObjectXML>(xml);
                Builds = new Records<BuildObjectXML>(xml);
            }

            public override List<SpriteObjectXML> GetSprites() { return Sprites.Gets(); }
            public override List<MapObjectXML> GetMaps() { return Maps.Gets(); }
            public override WrapConfigXML GetConfig() { return (WrapConfigXML)Config.Clone(); }
            public override List<SoldierObjectXML> GetSoldiers() { return Soldiers.Gets(); }
            public override List<ItemObjectXML> GetItems() { return Items.Gets(); }
            public override List<SceneObjectXML> GetScenes() { return Scenes.Gets(); }
            public override List<BuildObjectXML> GetBuilds() { return Builds.Gets(); }
            public override SpriteObjectXML FindSprite(int inID) { return Sprites.Find(inID); }
            public override SceneObjectXML FindScene(int inID) { return Scenes.Find(inID); }
            public override MapObjectXML FindMap(int inID) { return Maps.Find(inID); }
            public override BuildObjectXML FindBuild(int inID) { return Builds.Find(inID); }
            public override ItemObjectXML FindItem(int inID) { return Items.Find(inID); }
            public override SoldierObjectXML FindSoldier(int inID) { return Soldiers.Find(inID); }
        }

        [Fact]
        public void ShippedDataPassesEveryCheck()
        {
            ShippedDB db = new ShippedDB();
            db.Config.Check(db);
            db.Builds.Check(db);
            db.Sprites.Check(db);
            db.Maps.Check(db);
            db.Soldiers.Check(db);
            db.Items.Check(db);
            db.Scenes.Check(db);
        }

        [Fact]
        public void ShippedDataHasWhatTheGameLooksUp()
        {
            ShippedDB db = new ShippedDB();
            WrapConfigXML config = db.GetConfig();
            Assert.False(config.GetThisMode().TitleSkip);
            Assert.Equal(0, config.StartGameMapID);
            foreach (string name in new[] { "GaugeX/Front", "GaugeX/Back", "Icon/Keyboard", "TitleMangaPicture", "TitleMangaString", "Item/Tree" })
            {
                Assert.Contains(db.GetSprites(), s => s.GetName() == name);
            }
            Assert.Equal(ItemType.RainAdd, db.FindItem(1).ItemType);
            Assert.Equal(ItemType.Tornado, db.FindItem(5).ItemType);
            Assert.Equal(ItemType.Stone, db.FindItem(10).ItemType);
            db.FindSoldier(3);
            db.FindSoldier(110);
            Assert.True(db.FindSoldier(1111).IsFly);
            List<GroundType> grounds = db.FindMap(0).Backs.ConvertAll(b => b.GetBackgroundType());
            Assert.Equal(4, new HashSet<GroundType>(grounds).Count);
        }

        [Fact]
        public void FindGivesIndependentCopies()
        {
            ShippedDB db = new ShippedDB();
            SoldierObjectXML player = db.FindSoldier(db.Config.PlaySoldierID);
            int items = player.HaveItems.Count;
            player.HaveItems.Clear();
            player.Name = "changed";
            db.GetMaps()[0].Soldiers.Clear();

            Assert.Equal(items, db.FindSoldier(db.Config.PlaySoldierID).HaveItems.Count);
            Assert.NotEqual("changed", db.GetSoldiers().Find(s => s.SoldierID == db.Config.PlaySoldierID).Name);
            Assert.NotEmpty(db.FindMap(0).Soldiers);
        }

        [Fact]
        public void FindOfUnknownIDThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => new ShippedDB().FindItem(-1));
        }

        [Fact]
        public void CheckRejectsWhatTheGameCannotBuild()
        {
            ShippedDB db = new ShippedDB();
            ItemObjectXML item = db.FindItem(1);
            item.ItemType = ItemType.HUMAN;
            Assert.Throws<InvalidDataException>(() => item.Check(db));

            SoldierObjectXML soldier = db.FindSoldier(3);
            soldier.AIType = AIType.ALL;
            Assert.Throws<InvalidDataException>(() => soldier.Check(db));

            SceneObjectXML scene = db.FindScene(1);
            scene.Gaurds.Add(new SceneGaurdXML());
            Assert.Throws<InvalidDataException>(() => scene.Check(db));

            MapObjectXML map = db.FindMap(0);
            map.Backs.Find(b => b.GetBackgroundType() == GroundType.WARP_GROUND).m_SubXML = null;
            Assert.Throws<InvalidDataException>(() => map.Check(db));
        }

        [Fact]
        public void DoubleSpellingsAreOneValue()
        {
            Assert.Equal(BuildType.Shop, BuildType.SHOP);
            Assert.Equal(AIType.Strong, AIType.STRONG);
            Assert.Equal(AIType.Weak, AIType.WEAK);
            Assert.Equal(AIType.Ignore, AIType.IGNORE);
            Assert.Equal(ItemType.Compas, ItemType.COMPAS);
            Assert.Equal(ItemType.Stone, ItemType.STONE);
            Assert.Equal(ItemType.Tornado, ItemType.TORNADE);
            Assert.Equal(ItemType.Tornado, ItemType.Tornade);
            Assert.Equal(GroundType.NORMAL_GROUND, GroundType.Normal);
            Assert.Equal(GroundType.FIRE_MOUNTAIN, GroundType.FIREMOUNTAIN);
            Assert.Equal(GroundType.ICE_GROUND, GroundType.ICE);
            Assert.Equal(SceneActionType.COMMENT, SceneActionType.Comment);
        }

        [Fact]
        public void FightingAITypesFallBackToTheirOwnType()
        {
            Assert.Equal(AIType.Strong, AIType.StrongStrong);
            Assert.Equal(AIType.Weak, AIType.WeakWeak);
            Assert.NotEqual(AIType.Strong, AIType.Weak);
        }
    }
}
