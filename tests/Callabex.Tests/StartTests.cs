/*
 * A start-up smoke test: the log must hold the config loader's end line, the first task is the
 * title, and the click at (410, 320) must switch the task to GameManager.
 */
using System.IO;
using Callabex.Game;
using Callabex.Title;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        [Fact]
        public void TitleOpensAndGameStartBuildsTheMap()
        {
            using (GameHarness h = new GameHarness())
            {
                Assert.Contains("[INFO] ConfigLoader End", File.ReadAllText(h.Logger.GetLogFile()));
                Assert.IsType<TitleManager>(h.Task());
                h.Click(410, 320);
                Assert.IsType<GameManager>(h.Task());
                // Sixty frames then run the new map; the test passes if no exception is thrown.
                h.Frames(60);
            }
        }
    }
}
