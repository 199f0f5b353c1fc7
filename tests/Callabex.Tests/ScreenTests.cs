/*
 * Opens menu, admin, reload and exit forms by hand on the running game's form manager and clicks
 * them, checking which forms stay shown, whether a new game starts and whether the game exits.
 * Each test first starts a game through the title to get a live GameDevice, then clicks controls
 * found through their private fields.
 */
using Callabex.Game;
using Callabex.Game.Forms.Admin;
using Callabex.Game.Forms.Menu;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// The screens nothing in this version opens, shown on the running game's form manager and clicked.
    /// </summary>
    [Collection("Game")]
    public class ScreenTests
    {
        private static GameDevice StartGame(GameHarness h)
        {
            // Game start returns the map; only its device is needed here.
            return MapPlay.Start(h).Device();
        }

        /// <summary>
        /// Clicks the control held in inForm's field inName.
        /// </summary>
        private static void Click(GameHarness h, Form inForm, string inName)
        {
            Control control = GameHarness.Field<Control>(inForm, inName);
            // The form's position plus the control's position gives screen coordinates, and 5
            // pixels in lands inside the control's top-left corner.
            Vector2 pos = inForm.GetPos() + control.GetPos() + new Vector2(5, 5);
            h.Click((int)pos.X, (int)pos.Y);
        }

        [Fact]
        public void MenuEntryShowsItsFormAndTheMenuHidesWhenTheMouseLeaves()
        {
            using (GameHarness h = new GameHarness())
            {
                GameDevice device = StartGame(h);
                MenuForm menu = new MenuForm(device.Graphics(), device.Form());
                ReloadForm reload = new ReloadForm(device);
                menu.AddLineUp("Reload", reload);
                menu.SetEdgeResize(true);
                device.Form().Show(menu);
                // Clicking the line-up entry adds the reload form while the menu stays visible.
                Click(h, menu, "m_LineUp");
                Assert.Contains(reload, device.Form().GetForms());
                Assert.True(menu.GetVisiable());
                // Cancel closes the reload form; the mouse, left on Cancel outside the menu, hides the menu.
                Click(h, reload, "m_CancelLabel");
                Assert.DoesNotContain(reload, device.Form().GetForms());
                Assert.False(menu.GetVisiable());
            }
        }

        [Fact]
        public void AdminEntryShowsTheOptionFormWhoseOkClosesIt()
        {
            using (GameHarness h = new GameHarness())
            {
                GameDevice device = StartGame(h);
                AdminForm admin = new AdminForm(device.Graphics(), device.Form());
                AdminOptionForm option = new AdminOptionForm(device.Graphics());
                admin.AddLineup("Option", option);
                device.Form().Show(admin);
                Click(h, admin, "m_LineUp");
                Assert.Contains(option, device.Form().GetForms());
                // Toggles the walk box first; OK must still close the form afterwards.
                Click(h, option, "m_WalkCheckBox");
                Click(h, option, "m_OKLabel");
                Assert.DoesNotContain(option, device.Form().GetForms());
            }
        }

        [Fact]
        public void ReloadOkStartsANewGame()
        {
            using (GameHarness h = new GameHarness())
            {
                GameDevice device = StartGame(h);
                object game = h.Task();
                ReloadForm reload = new ReloadForm(device);
                device.Form().Show(reload);
                Click(h, reload, "m_OKLabel");
                // OK replaces the running GameManager with a new one.
                Assert.IsType<GameManager>(h.Task());
                Assert.NotSame(game, h.Task());
            }
        }

        [Fact]
        public void ExitCancelClosesItAndOkEndsTheGame()
        {
            using (GameHarness h = new GameHarness())
            {
                GameDevice device = StartGame(h);
                bool exiting = false;
                // The flag records whether the game raised its Exiting event.
                h.Game.Exiting += (s, e) => exiting = true;
                ExitForm exit = new ExitForm(device);
                device.Form().Show(exit);
                Click(h, exit, "m_CancelLabel");
                Assert.DoesNotContain(exit, device.Form().GetForms());
                Assert.False(exiting);
                // Cancel removed the first form, so a new one is shown for the OK case.
                exit = new ExitForm(device);
                device.Form().Show(exit);
                Click(h, exit, "m_OKLabel");
                // Only OK raises Exiting.
                Assert.True(exiting);
            }
        }
    }
}
