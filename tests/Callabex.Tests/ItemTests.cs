/*
 * Plays real games through GameHarness, each started with MapPlay.Start, to check what the
 * player's items do. These cover the Z tornado lifting a stone, rain, a friend or a building into
 * slot A, and A using or putting back what was lifted. They also cover planting a tree, going
 * home, flying, and items that only count down. Items are used by putting them in slot 1 and
 * pressing 1, and soldiers or buildings that could touch the tornado are removed first.
 */
using System.Linq;
using Callabex.Game.Map;
using Callabex.Game.Map.Build;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Item.Effect;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Weather;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class ItemTests
    {
        /// <summary>
        /// Tests set the player flying before moving it here.
        /// </summary>
        private static readonly Vector3 OVER_SEA = new Vector3(40, -40, 0);

        /// <summary>
        /// Puts the player's item inID into slot 1 and presses 1.
        /// </summary>
        private static ItemObjectBase UseFromSlot1(GameHarness inHarness, MapObject inMap, int inID)
        {
            // The player's item with that ID is looked up. Slot index 0 is slot 1.
            ItemObjectBase item = MapPlay.Player(inMap).Item().Find(i => i.GetItemID() == inID);
            MapPlay.Slots(inMap)[0].SetItem(item);
            inHarness.Key(Keys.D1);
            return item;
        }

        /// <summary>
        /// Z, then the tornado's first pickup (once a second) lands in slot A.
        /// </summary>
        private static ItemObjectBase TornadoPickup(GameHarness inHarness, MapObject inMap)
        {
            // Z starts the tornado as the player's weather.
            inHarness.Key(Keys.Z);
            Assert.Equal(WetherEnum.TORNADE, MapPlay.Player(inMap).GetWether().GetWetherEnum());
            // Slot index 3 is slot A. The loop waits up to 120 frames for the first pickup and
            // returns null if none comes.
            for (int i = 0; i < 120 && MapPlay.Slots(inMap)[3].GetItem() == null; i++)
            {
                inHarness.Frames(1);
            }
            return MapPlay.Slots(inMap)[3].GetItem();
        }

        /// <summary>
        /// Leaves only the player and inKeep on the map, so nothing else walks into the tornado.
        /// </summary>
        private static void DisposeOthers(MapObject inMap, SoldierObject inKeep)
        {
            // Loops over a copy of the soldiers so disposing one does not change the sequence
            // being walked. A null inKeep leaves only the player.
            foreach (SoldierObject s in MapPlay.Soldiers(inMap).ToArray().Where(s => s != inKeep && s.GetIsPlayer() == false))
            {
                s.Dispose();
            }
        }

        /// <summary>
        /// Over land, item 10 is lifted and gives stone. Flying over the sea, item 1 is lifted and
        /// gives rain.
        /// </summary>
        [Theory]
        [InlineData(false, 10, WetherEnum.STONE)]
        [InlineData(true, 1, WetherEnum.RAIN)]
        public void TornadoLiftsStoneOverLandOrRainOverSeaIntoAAndAUsesIt(bool inOverSea, int inItemID, WetherEnum inFalls)
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                DisposeOthers(map, null);
                // All buildings are removed too, so the tornado can only lift a stone or rain.
                GameHarness.Field<BuildManager>(map, "m_Build").ToArray().ToList().ForEach(b => b.Dispose());
                if (inOverSea)
                {
                    player.SetIsFly(true);
                    player.SetTrans(OVER_SEA);
                }
                ItemObjectBase item = TornadoPickup(h, map);
                Assert.Equal(inItemID, item.GetItemID());
                // Pressing A must switch the weather to the lifted kind and use up one of the
                // item.
                int count = item.GetItemNum();
                h.Key(Keys.A);
                Assert.Equal(inFalls, player.GetWether().GetWetherEnum());
                Assert.Equal(count - 1, item.GetItemNum());
                // It falls for 3 s
                h.Frames(200);
                // Afterwards, no weather is left on the player.
                Assert.Null(player.GetWether());
            }
        }

        [Fact]
        public void TornadoLiftsATouchingFriendAndAPutsItBackAtThePlayer()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                // The first friend with soldier ID 101.
                SoldierObject friend = MapPlay.Soldiers(map).Gets(true).First(s => s.GetSoldierID() == 101);
                DisposeOthers(map, friend);
                // The friend stands still at the player: no AI gives it a place to walk to
                map.GetChildren().OfType<Game.Soldier.Task.AIActionTask>().Single().Stop();
                friend.SetPurposeTrans(null);
                // The friend is placed on the player so the tornado touches it.
                friend.SetTrans(player.GetTrans());
                ItemObjectBase item = TornadoPickup(h, map);
                Assert.IsType<ItemAnimal>(item);
                // While lifted, the friend exists only as an animal item; its soldier object is
                // destroyed.
                Assert.True(friend.IsDestoroy());
                h.Key(Keys.A);
                // A new soldier object with the same ID, appended last, is placed within 3 units
                // of the player.
                SoldierObject back = MapPlay.Soldiers(map).Gets().Last();
                Assert.Equal(101, back.GetSoldierID());
                Assert.True(Vector3.Distance(player.GetTrans(), back.GetTrans()) < 3);
                Assert.False(item.IsAlive());
            }
        }

        [Fact]
        public void TornadoLiftsABuildingAndAPutsItBackAtThePlayer()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                DisposeOthers(map, null);
                BuildManager builds = GameHarness.Field<BuildManager>(map, "m_Build");
                // The house: the shop would open its window on touching the player
                BuildObjectBase build = builds.Gets().OfType<BuildNormalObject>().First();
                // The house is put on the player so the tornado lifts it.
                build.SetTrans(player.GetTrans());
                ItemObjectBase item = TornadoPickup(h, map);
                Assert.IsType<ItemBuild>(item);
                Assert.True(build.IsDestoroy());
                h.Key(Keys.A);
                // The re-created building is the newest one and keeps the same building ID.
                BuildObjectBase back = builds.Gets().Last();
                Assert.Equal(build.GetBuildID(), back.GetBuildID());
                Assert.True(Vector3.Distance(player.GetTrans(), back.GetTrans()) < 3);
            }
        }

        [Fact]
        public void TreeIsPlantedOnceAndTheEmptyItemPlantsNoMore()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                Game.Map.Tree.TreeManager trees = GameHarness.Field<Game.Map.Tree.TreeManager>(map, "m_Tree");
                // Item 8 must plant exactly one tree. Afterwards its count is 0 and it is gone
                // from the player's items.
                int count = trees.Count();
                ItemObjectBase item = UseFromSlot1(h, map, 8);
                Assert.Equal(count + 1, trees.Count());
                Assert.Equal(0, item.GetItemNum());
                Assert.Null(MapPlay.Player(map).Item().Find(i => i == item));
                // Pressing 1 again must not add a tree.
                h.Key(Keys.D1);
                Assert.Equal(count + 1, trees.Count());
            }
        }

        [Fact]
        public void GoHomeTakesThePlayerBackToTheStart()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                // The player is moved 8 units away from its start, and item 6 must bring it back
                // within 2.
                player.SetTrans(player.GetStartTrans() + new Vector3(8, 0, 0));
                ItemObjectBase item = UseFromSlot1(h, map, 6);
                Assert.True(Vector3.Distance(player.GetStartTrans(), player.GetTrans()) < 2);
                Assert.False(item.IsAlive());
            }
        }

        [Fact]
        public void FlyTakesOffAndLandsOnlyOverGround()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                // The item is used three times: to take off, for a landing refused over the sea,
                // and to land. It is gone after the last use.
                player.Item().AddObject(4);
                player.Item().AddObject(4);
                ItemObjectBase item = UseFromSlot1(h, map, 4);
                Assert.True(player.GetIsFly());
                Vector3 ground = player.GetTrans();
                player.SetTrans(OVER_SEA);
                h.Key(Keys.D1);
                // Over the sea, pressing 1 again leaves the player flying.
                Assert.True(player.GetIsFly());
                player.SetTrans(ground);
                h.Key(Keys.D1);
                Assert.False(player.GetIsFly());
                Assert.False(item.IsAlive());
            }
        }

        /// <summary>
        /// One use of item 2 or item 7 must leave it at 0 and remove it from the player's items.
        /// </summary>
        [Theory]
        [InlineData(2)]
        [InlineData(7)]
        public void CompasAndThunderOnlyCountDown(int inItemID)
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                ItemObjectBase item = UseFromSlot1(h, map, inItemID);
                Assert.Equal(0, item.GetItemNum());
                Assert.Null(MapPlay.Player(map).Item().Find(i => i.GetItemID() == inItemID));
            }
        }

        [Fact]
        public void ZTornadoNeverRunsOut()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                h.Key(Keys.Z);
                WetherBase first = MapPlay.Player(map).GetWether();
                h.Key(Keys.Z);
                // A second Z destroys the first tornado and starts a new one.
                Assert.True(first.IsDestoroy());
                Assert.Equal(WetherEnum.TORNADE, MapPlay.Player(map).GetWether().GetWetherEnum());
            }
        }
    }
}
