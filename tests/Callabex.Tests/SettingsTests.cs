/*
 * Checks settings persistence against the real settings file. The work path helper must resolve
 * under the executable's base directory and create the parent folders. SaveGlobalManager must
 * report no valid file after deletion, then write and reload the four flags, then reject a
 * truncated XML file. Being in the "Game" collection makes xUnit run it serially with the other
 * classes there that share this file.
 */
using System;
using System.IO;
using Callabex.Lib.File;
using Ralbetro.IO;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class SettingsTests
    {
        private static string SettingsPath()
        {
            return ClickOnceHelper.CreateWorkPath("Save/GlobalFile.xml");
        }

        [Fact]
        public void WorkPathIsCreatedBesideTheExecutable()
        {
            string anPath = ClickOnceHelper.CreateWorkPath("log/sub/new.log");
            Assert.StartsWith(Path.GetFullPath(AppContext.BaseDirectory), anPath);
            // Nothing is written to new.log, yet its folder must exist, so creating the work path
            // also creates log/sub.
            Assert.True(Directory.Exists(Path.GetDirectoryName(anPath)));
        }

        [Fact]
        public void FirstRunHasNoFileAndDefaultsThenRoundTrips()
        {
            File.Delete(SettingsPath());
            SaveGlobalManager<GlobalFile> m = new SaveGlobalManager<GlobalFile>();
            Assert.False(m.IsFileOK());
            GlobalFile g = new GlobalFile();
            Assert.False(g.FullScreenFlag);
            Assert.True(g.KeyboardFlag);

            g.FullScreenFlag = true;
            g.KeyboardFlag = false;
            g.LineShaderFlag = false;
            g.ShadowShaderFlag = false;
            m.Save(g);
            Assert.True(File.Exists(SettingsPath()));
            Assert.True(m.IsFileOK());
            // A fresh manager reads the file back, so the flags come from disk and not from state
            // held in m.
            GlobalFile r = new SaveGlobalManager<GlobalFile>().Load();
            Assert.True(r.FullScreenFlag);
            Assert.False(r.KeyboardFlag);
            Assert.False(r.LineShaderFlag);
            Assert.False(r.ShadowShaderFlag);

            // The same manager that returned true after saving now returns false, so IsFileOK
            // re-reads the file rather than remembering the earlier result.
            File.WriteAllText(SettingsPath(), "<GlobalFile><Broken");
            Assert.False(m.IsFileOK());
        }
    }
}
