/*
 * Drives the title screen with clicks. Exit must set the platform's exiting flag. The option
 * dialog must save the chosen flags on OK so that the next start preselects them, while Cancel
 * leaves both the settings file and the loaded GlobalFile unchanged. The settings file is deleted
 * first so each test starts from defaults.
 */
using System.Collections.Generic;
using System.IO;
using Callabex.Lib.File;
using Callabex.Title;
using Ralbetro.IO;
using Ralbetro.Xna.Framework.XnaForms;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class TitleTests
    {
        private static readonly string SETTINGS = ClickOnceHelper.CreateWorkPath("Save/GlobalFile.xml");


        private static List<Form> Forms(GameHarness inHarness)
        {
            // The cast expects the title to be the current task.
            return ((TitleManager)inHarness.Task()).GetFormManager().GetForms();
        }

        private static OptionFormBase OpenOption(GameHarness inHarness)
        {
            inHarness.Click(410, 380);
            // FindLast takes the most recently opened option form.
            return (OptionFormBase)Forms(inHarness).FindLast(f => f is OptionFormBase);
        }

        [Fact]
        public void ExitRequestsTheEndOfTheRun()
        {
            using (GameHarness h = new GameHarness())
            {
                h.Click(410, 500);
                h.Frames(1);
                object platform = GameHarness.Field<object>(h.Game, "Platform");
                // One frame after the click, the private _isExiting field of the game's Platform
                // must be 1.
                Assert.Equal(1, GameHarness.Field<int>(platform, "_isExiting"));
            }
        }

        [Fact]
        public void OptionOkSavesTheClickedFlagsAndTheNextStartPreselectsThem()
        {
            File.Delete(SETTINGS);
            try
            {
                using (GameHarness h = new GameHarness())
                {
                    OptionFormBase form = OpenOption(h);
                    // 初期値はキーボード: 左の項目が選ばれている。右のジョイスティックを選ぶ
                    Assert.Equal(0, form.GetInterfaceModes());
                    h.Click(460, 162);
                    h.Click(260, 262);
                    // After these three clicks the form must be closed, and the saved file must
                    // hold the flags checked below.
                    h.Click(270, 432);
                    Assert.DoesNotContain(form, Forms(h));
                }
                // The file is loaded after the harness is disposed, so what is read is what was
                // written to disk.
                GlobalFile saved = new SaveGlobalManager<GlobalFile>().Load();
                Assert.False(saved.KeyboardFlag);
                Assert.False(saved.LineShaderFlag);
                Assert.True(saved.ShadowShaderFlag);
                Assert.False(saved.FullScreenFlag);
                using (GameHarness h = new GameHarness())
                {
                    OptionFormBase form = OpenOption(h);
                    // The second start shows the saved flags: interface mode 1 for KeyboardFlag
                    // false, and edge and shadow matching the saved line and shadow flags.
                    Assert.Equal(1, form.GetInterfaceModes());
                    Assert.False(form.GetEdgeFlag());
                    Assert.True(form.GetShadowFlag());
                    Assert.False(form.GetFullscreen());
                }
            }
            finally
            {
                File.Delete(SETTINGS);
            }
        }

        [Fact]
        public void OptionCancelChangesNothing()
        {
            File.Delete(SETTINGS);
            using (GameHarness h = new GameHarness())
            {
                // The file was deleted above, so this reads what the harness wrote at start-up.
                string before = File.ReadAllText(SETTINGS);
                OptionFormBase form = OpenOption(h);
                h.Click(260, 262);
                h.Click(460, 262);
                Assert.False(form.GetEdgeFlag());
                // This click is Cancel: the form closes, the file text is unchanged, and the
                // game's m_GlobalSave still has LineShaderFlag true despite the edge flag shown as
                // false.
                h.Click(470, 432);
                Assert.DoesNotContain(form, Forms(h));
                Assert.Equal(before, File.ReadAllText(SETTINGS));
                Assert.True(GameHarness.Field<GlobalFile>(h.Game, "m_GlobalSave").LineShaderFlag);
            }
        }
    }
}
