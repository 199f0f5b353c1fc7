/*
 * Drives the running game through its start menu with harness clicks and key presses, then reads
 * private fields to check the effects: pausing, item slots, saved options, going back to the title
 * and changing soldiers' orders. Each test starts its own game from the title and disposes the
 * harness at the end. MapPlay.Window returns only the topmost form, so each check depends on which
 * form the last click left on top. The Game collection keeps these tests from running alongside
 * the other classes in that collection.
 */
using System.Collections.Generic;
using System.Linq;
using Arc.Game.Forms.Mission;
using Callabex.Game;
using Callabex.Game.Forms.Menu;
using Callabex.Game.Map;
using Callabex.Game.Map.Forms;
using Callabex.Game.Map.Forms.Logic;
using Callabex.Game.Map.Forms.Startup;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Soldier;
using Callabex.Lib.File;
using Callabex.Title;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.IO;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Batch;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        private static StartMenuForm OpenMenu(GameHarness inHarness, MapObject inMap)
        {
            // Space opens the menu; the cast yields null if some other form ends up on top.
            inHarness.Key(Keys.Space);
            return MapPlay.Window<StartMenuForm>(inMap);
        }

        private static void ClickButton(GameHarness inHarness, Control inForm, string inText)
        {
            // Searches the form and everything inside it for the first Button whose text matches;
            // First throws when none does, which fails the test.
            MapPlay.Click(inHarness, MapPlay.All(inForm).OfType<Button>().First(b => MapPlay.Text(b) == inText));
        }

        /// <summary>
        /// Mission: a row's Change, the order's radio button (the first control is the group), OK
        /// </summary>
        private static void ChangeOrder(GameHarness inHarness, MapObject inMap, Control inRow, AIType inOrder)
        {
            ClickButton(inHarness, inRow, "変更");
            MissionChangeForm change = MapPlay.Window<MissionChangeForm>(inMap);
            // All returns the group itself first, so the radio button for an order sits one past
            // its GetIndex.
            MapPlay.Click(inHarness, MapPlay.All(GameHarness.Field<RadioButtons>(change, "m_RadioButtons"))[MissionChangeForm.GetIndex(inOrder) + 1]);
            ClickButton(inHarness, change, "OK");
        }

        [Fact]
        public void SpaceOpensTheMenuWhichPausesTheGameAndARightClickClosesIt()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                GameTaskManager task = GameHarness.Field<GameTaskManager>(map, "m_Task");
                StartMenuForm menu = OpenMenu(h, map);
                Assert.NotNull(menu);
                // A time scale of 0 means the game stands still while the menu is open, and all
                // four slots show.
                Assert.Equal(0, task.GetTimeScale());
                Assert.True(MapPlay.Slots(map).All(s => s.GetVisiable()));
                // Button 3 is a right click, placed 150 pixels below the menu's middle.
                MapPlay.Click(h, menu, 3, new Vector2(0, 150));
                Assert.False(map.Device().Form().IsShowWindowed());
                Assert.NotEqual(0, task.GetTimeScale());
                // Once the menu is closed, slot 1 hides while slot A, the fourth, stays visible.
                Assert.False(MapPlay.Slots(map)[0].GetVisiable());
                Assert.True(MapPlay.Slots(map)[3].GetVisiable());
            }
        }

        [Fact]
        public void AnItemBoundInTheMenuIsUsedByItsKeyAfterClosing()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                StartMenuForm menu = OpenMenu(h, map);
                StartItemButton tree = MapPlay.All(menu).OfType<StartItemButton>().First(b => b.GetItem().GetItemID() == 8);
                DesktopItemHaveControl slot1 = MapPlay.Slots(map)[0];
                MapPlay.Click(h, tree);
                // The first press of 1 after selecting binds the item to slot 1, a second press
                // empties the slot, and a third press binds it again before the menu closes.
                h.Key(Keys.D1);
                Assert.Same(tree.GetItem(), slot1.GetItem());
                h.Key(Keys.D1);
                Assert.Null(slot1.GetItem());
                h.Key(Keys.D1);
                MapPlay.Click(h, menu, 3, new Vector2(0, 150));
                Game.Map.Tree.TreeManager trees = GameHarness.Field<Game.Map.Tree.TreeManager>(map, "m_Tree");
                int count = trees.Count();
                // With the menu closed, the same key uses the bound item and adds exactly one
                // tree.
                h.Key(Keys.D1);
                Assert.Equal(count + 1, trees.Count());
            }
        }

        [Fact]
        public void OptionSavesTheSettingsAndRebuildsTheRenderModules()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                GlobalFile global = map.Device().Global();
                // The starting value is kept so the test can expect its opposite and restore it
                // afterwards.
                bool shadow = global.ShadowShaderFlag;
                ClickButton(h, OpenMenu(h, map), "Option");
                GameOptionForm option = MapPlay.Window<GameOptionForm>(map);
                MapPlay.Click(h, GameHarness.Field<CheckBox>(option, "m_ShadowBox"));
                ClickButton(h, option, "OK");
                try
                {
                    Assert.IsType<StartMenuForm>(MapPlay.Window<Form>(map));
                    Assert.Equal(!shadow, global.ShadowShaderFlag);
                    // A fresh manager reads the settings back, showing that the change was saved
                    // and not only held in memory.
                    Assert.Equal(!shadow, new SaveGlobalManager<GlobalFile>().Load().ShadowShaderFlag);
                    List<ModuleBase> modules = GameHarness.Field<List<ModuleBase>>(map.Device().Batch(), "m_Modules");
                    // The cascaded shadow module is in the render list exactly when shadows are
                    // on.
                    Assert.Equal(!shadow, modules.Any(m => m is DeferredCascadedShadowMaps.GenerateCSMModule));
                }
                finally
                {
                    // Restores and saves the original flag even when an assertion fails, so later
                    // runs start from the same settings.
                    global.ShadowShaderFlag = shadow;
                    new SaveGlobalManager<GlobalFile>().Save(global);
                }
            }
        }

        [Fact]
        public void EndGoesBackToAWorkingTitleAndGameStartBuildsAFreshGame()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                GameManager first = (GameManager)h.Task();
                // An extra item 8 given in the first game must not reach the next one.
                MapPlay.Player(map).Item().AddObject(8);
                StartMenuForm menu = OpenMenu(h, map);
                ClickButton(h, menu, "End");
                // Cancel on the confirm form returns to the same menu; OK leaves the game.
                ClickButton(h, MapPlay.Window<GotoTitleForm>(map), "Cancel");
                Assert.Same(menu, MapPlay.Window<Form>(map));
                ClickButton(h, menu, "End");
                ClickButton(h, MapPlay.Window<GotoTitleForm>(map), "OK");
                // The switch to the title is checked only after two more frames.
                h.Frames(2);
                Assert.IsType<TitleManager>(h.Task());
                MapObject fresh = MapPlay.Start(h);
                Assert.NotSame(first, h.Task());
                Assert.False(fresh.Device().Form().IsShowWindowed());
                // The fresh player holds a single item 8, so nothing from the first game carried
                // over.
                Assert.Equal(1, MapPlay.Player(fresh).Item().Find(i => i.GetItemID() == 8).GetItemNum());
                // Z, the tornado slot, gives the player a weather object, showing that the new map
                // answers keys.
                h.Key(Keys.Z);
                Assert.NotNull(MapPlay.Player(fresh).GetWether());
            }
        }

        /// <summary>
        /// Mission: a soldier's row, Change, the weak order, OK; then the order to stand until told
        /// </summary>
        [Fact]
        public void MissionChangesASoldiersOrderAndTheRowShowsIt()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                ClickButton(h, OpenMenu(h, map), "作戦");
                MissionViewForm view = MapPlay.Window<MissionViewForm>(map);
                List<MissionControlBase> rows = GameHarness.Field<List<MissionControlBase>>(view, "m_Controls");
                // There is one row for each friendly soldier plus the row that sets all of them.
                Assert.Equal(MapPlay.Soldiers(map).Gets(true).Count + 1, rows.Count);
                // Soldier 101 starts with the Strong order.
                MissionOneControl row = rows.OfType<MissionOneControl>().First(r => GameHarness.Field<SoldierObject>(r, "m_Soldier").GetSoldierID() == 101);
                SoldierObject soldier = GameHarness.Field<SoldierObject>(row, "m_Soldier");
                Assert.Equal(AIType.Strong, soldier.GetAIType());
                ChangeOrder(h, map, row, AIType.Weak);
                Assert.Equal(AIType.Weak, soldier.GetAIType());
                // After OK, the mission view is back on top and the row's label shows the new
                // order's text.
                Assert.Same(view, MapPlay.Window<Form>(map));
                Assert.Equal(MissionOneControl.GetCharacterString(AIType.Weak), MapPlay.Text(GameHarness.Field<Label>(row, "m_MissionNameLabel")));
                // 命令あるまで動くな: the row shows it, and once its last step is done the soldier stands
                ChangeOrder(h, map, row, AIType.Ignore);
                Assert.Equal(MissionOneControl.GetCharacterString(AIType.Ignore), MapPlay.Text(GameHarness.Field<Label>(row, "m_MissionNameLabel")));
                ClickButton(h, view, "閉じる");
                Assert.IsType<StartMenuForm>(MapPlay.Window<Form>(map));
                // Right-clicking below the menu closes it, so time runs again.
                MapPlay.Click(h, MapPlay.Window<Form>(map), 3, new Vector2(0, 150));
                // 60 frames let the soldier finish its last step; after that its position must not
                // change at all over 120 more frames.
                h.Frames(60);
                Vector3 stand = soldier.GetTrans();
                h.Frames(120);
                Assert.Equal(stand, soldier.GetTrans());
            }
        }

        [Fact]
        public void MissionAllRowSetsEveryFriendsOrder()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                ClickButton(h, OpenMenu(h, map), "作戦");
                MissionViewForm view = MapPlay.Window<MissionViewForm>(map);
                // Single also asserts that there is exactly one row for all soldiers.
                ChangeOrder(h, map, GameHarness.Field<List<MissionControlBase>>(view, "m_Controls").OfType<MissionAllControl>().Single(), AIType.Ignore);
                Assert.All(MapPlay.Soldiers(map).Gets(true), s => Assert.Equal(AIType.Ignore, s.GetAIType()));
            }
        }
    }
}
