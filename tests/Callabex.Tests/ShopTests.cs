/*
 * Checks the shop on map 0 in the running game. WalkOntoShop puts the player on a fixed ring point
 * and holds Left through GameHarness.Xdo until a ShopForm appears. The tests then close and reopen
 * the shop, buy a level through the tuning form, and step the earn task with fixed times. Gold,
 * trees and time are read from the map's private fields through GameHarness.Field, so the tests
 * depend on those field names.
 */
using System;
using Callabex.Game;
using Callabex.Game.Gold;
using Callabex.Game.Map;
using Callabex.Game.Map.Forms.Common.Admin;
using Callabex.Game.Map.Forms.Common.Shop;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Task;
using Callabex.Game.Map.Tree;
using Callabex.Game.Time;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics.Model2Ds;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// Map 0's shop (0, 57, 10) as the player reaches it: walking left along the ring around the pole.
    /// </summary>
    [Collection("Game")]
    public class ShopTests
    {
        /// <summary>
        /// Starting point for the walk to the shop, and also a spot off the shop used to end a
        /// touch.
        /// </summary>
        private static readonly Vector3 RING = new Vector3(7, 56, 7);


        /// <summary>
        /// Counts open ShopForm instances; it is both the walk loop's stop condition and the value
        /// the tests assert as exactly 1 or 0.
        /// </summary>
        private static int ShopForms(FormManager inForms)
        {
            return inForms.GetForms().FindAll(f => f is ShopForm).Count;
        }

        /// <summary>
        /// Starts a game, puts the player on the shop's ring and walks left until the shop opens.
        /// </summary>
        private static MapObject WalkOntoShop(GameHarness h)
        {
            MapObject map = MapPlay.Start(h);
            MapPlay.Player(map).SetTrans(RING);
            h.Frames(2);
            string window = GameHarness.Window();
            GameHarness.Xdo("keydown --window " + window + " Left");
            // Steps one frame at a time and stops as soon as a shop form is open, giving up after
            // 120 frames; a timeout shows up as a failed count in the caller.
            for (int i = 0; i < 120 && ShopForms(map.Device().Form()) == 0; i++)
            {
                h.Frames(1);
            }
            // Left is released whether or not the shop opened, so later frames see no held key.
            GameHarness.Xdo("keyup --window " + window + " Left");
            h.Frames(2);
            return map;
        }

        [Fact]
        public void WalkingOntoTheShopOpensItOncePerTouch()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = WalkOntoShop(h);
                FormManager forms = map.Device().Form();
                Assert.Equal(1, ShopForms(forms));
                // 閉じるクリックは地面の目的地も決める（PurposeDefineTask）ので、店の上の位置は先に取る
                SoldierObject player = MapPlay.Player(map);
                Vector3 onShop = player.GetTrans();
                h.Click(415, 348);
                h.Frames(20);
                // The click at (415, 348) must close the shop within 20 frames.
                Assert.Equal(0, ShopForms(forms));
                // Stepping to RING and back ends the touch and starts a new one; the shop opening
                // again shows it opens once per touch and is not blocked after being closed.
                player.SetTrans(RING);
                h.Frames(2);
                player.SetTrans(onShop);
                h.Frames(2);
                Assert.Equal(1, ShopForms(forms));
            }
        }

        [Fact]
        public void LevelUpWithEnoughGoldRaisesLevelAndPowerAndLowersTheGoldShown()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = WalkOntoShop(h);
                SoldierObject player = MapPlay.Player(map);
                GoldManager gold = GameHarness.Field<GoldManager>(map, "m_Gold");
                int power = player.GetPower();
                // This click must open a TuningForm, and the click at (604, 138) inside it buys
                // the level.
                h.Click(415, 248);
                Assert.Contains(map.Device().Form().GetForms(), f => f is TuningForm);
                h.Click(604, 138);
                Assert.Equal(2, player.GetLevel());
                // Level 1 to 2 adds exactly 50 power, and 50 Genki is left out of the 100 the map
                // starts with (see the next test: 100 − 60 = 40), so the purchase costs 50.
                Assert.Equal(power + 50, player.GetPower());
                Assert.Equal(50, gold.GetGenki());
                // The displayed label is read through the private m_NumberString.m_Text, so the
                // purchase must refresh the text as well as the stored amount.
                object shown = GameHarness.Field<object>(gold, "m_NumberString");
                Assert.Equal("50", GameHarness.Field<string>(shown, "m_Text"));
            }
        }

        [Fact]
        public void LevelUpWithTooLittleGoldBuysNothing()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = WalkOntoShop(h);
                SoldierObject player = MapPlay.Player(map);
                GoldManager gold = GameHarness.Field<GoldManager>(map, "m_Gold");
                // Takes 100 down to 40, below the 50 the level-up cost in the previous test.
                gold.AddGenki(-60);
                h.Click(415, 248);
                Assert.Contains(map.Device().Form().GetForms(), f => f is TuningForm);
                // The same button as the successful purchase; with 40 the level stays 1 and no
                // gold is taken.
                h.Click(604, 138);
                Assert.Equal(1, player.GetLevel());
                Assert.Equal(40, gold.GetGenki());
            }
        }

        [Fact]
        public void EarnTaskAddsTheTreeCountEveryTwentySeconds()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                TreeManager trees = GameHarness.Field<TreeManager>(map, "m_Tree");
                trees.AddObject(RING);
                trees.AddObject(new Vector3(-7, 56, -7));
                GoldManager gold = GameHarness.Field<GoldManager>(map, "m_Gold");
                // A separate GameTaskManager holding only the EarnTask lets the test step its time
                // directly, without running game frames.
                GameTaskManager tasks = new GameTaskManager(map.Device());
                tasks.AddRootChild(new EarnTask(map.Device(), GameHarness.Field<TimeManager>(map, "m_TimeManager"), gold, trees));
                int before = gold.GetGenki();
                // 19 s is just under the interval, so nothing is paid yet; the next 1 s brings the
                // total to 20 s and triggers one payout of trees.Count(), whatever that count
                // includes.
                tasks.Action(TimeSpan.FromSeconds(19), map.Device());
                Assert.Equal(before, gold.GetGenki());
                tasks.Action(TimeSpan.FromSeconds(1), map.Device());
                Assert.Equal(before + trees.Count(), gold.GetGenki());
            }
        }
    }
}
