/*
 * Checks the shipped game data loaded by IxralinDB. Loading must succeed, and the entries the game
 * looks up must exist with their expected values. Find results must be detached from the stored
 * data, and an unknown ID must throw. Each entry's Check must reject values the game cannot build,
 * and alternative enum names must share one value.
 */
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
using Callabex.DB;
using Xunit;

namespace Callabex.Tests
{
    public class DBTests
    {
        [Fact]
        public void ShippedDataPassesEveryCheck()
        {
            // IxralinDB runs every Check while it loads.
            new IxralinDB(null);
        }

        [Fact]
        public void ShippedDataHasWhatTheGameLooksUp()
        {
            IxralinDB db = new IxralinDB(null);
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
            // No assertion is needed here: the call passes only if these IDs exist, because an
            // unknown ID throws, as FindOfUnknownIDThrows shows.
            db.FindSoldier(3);
            db.FindSoldier(110);
            Assert.True(db.FindSoldier(1111).IsFly);
            List<GroundType> grounds = db.FindMap(0).Backs.ConvertAll(b => b.GetBackgroundType());
            // The backgrounds of map 0 must cover four different ground types; the set collapses
            // repeats.
            Assert.Equal(4, new HashSet<GroundType>(grounds).Count);
        }

        [Fact]
        public void FindGivesIndependentCopies()
        {
            IxralinDB db = new IxralinDB(null);
            SoldierObjectXML player = db.FindSoldier(db.GetConfig().PlaySoldierID);
            int items = player.HaveItems.Count;
            // These changes to a returned soldier and to an entry of GetMaps must not reach what
            // later FindSoldier, GetSoldiers and FindMap calls return.
            player.HaveItems.Clear();
            player.Name = "changed";
            db.GetMaps()[0].Soldiers.Clear();

            Assert.Equal(items, db.FindSoldier(db.GetConfig().PlaySoldierID).HaveItems.Count);
            Assert.NotEqual("changed", db.GetSoldiers().Find(s => s.SoldierID == db.GetConfig().PlaySoldierID).Name);
            Assert.NotEmpty(db.FindMap(0).Soldiers);
        }

        [Fact]
        public void FindOfUnknownIDThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => new IxralinDB(null).FindItem(-1));
        }

        [Fact]
        public void CheckRejectsWhatTheGameCannotBuild()
        {
            IxralinDB db = new IxralinDB(null);
            ItemObjectXML item = db.FindItem(1);
            // Each case changes one entry to a value the game cannot build and calls that entry's
            // own Check, which must throw InvalidDataException.
            item.ItemType = ItemType.HUMAN;
            Assert.Throws<InvalidDataException>(() => item.Check(db));

            SoldierObjectXML soldier = db.FindSoldier(3);
            soldier.AIType = AIType.ALL;
            Assert.Throws<InvalidDataException>(() => soldier.Check(db));

            SceneObjectXML scene = db.FindScene(1);
            // A guard with only default values is added to the scene.
            scene.Gaurds.Add(new SceneGaurdXML());
            Assert.Throws<InvalidDataException>(() => scene.Check(db));

            MapObjectXML map = db.FindMap(0);
            // The warp background loses its sub data.
            map.Backs.Find(b => b.GetBackgroundType() == GroundType.WARP_GROUND).m_SubXML = null;
            Assert.Throws<InvalidDataException>(() => map.Check(db));
        }

        [Fact]
        public void DoubleSpellingsAreOneValue()
        {
            // Each pair is two names for one enum value, so comparisons by either name agree.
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
            // The doubled AI names equal their single forms, while Strong and Weak stay distinct.
            Assert.Equal(AIType.Strong, AIType.StrongStrong);
            Assert.Equal(AIType.Weak, AIType.WeakWeak);
            Assert.NotEqual(AIType.Strong, AIType.Weak);
        }
    }
}
