/*
 * Plays the real game through GameHarness to check what happens when the time limit runs out and
 * how the scene comment panel shows its messages. TimeUp shortens InitTime in the content config,
 * clicks at (410, 320) to start a game from the title, restores the config, and then runs frames
 * until a GameOverForm is among the map device's forms. The game's private state is read with
 * GameHarness.Field by field name, so renaming one of those fields in the game breaks these tests.
 * Being in the "Game" collection, this class does not run in parallel with the other classes in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Callabex.Game;
using Callabex.Game.Forms.Scene;
using Callabex.Game.Gold;
using Callabex.Game.Map;
using Callabex.Game.Map.Scene;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Time;
using Callabex.Game.Map.Tree;
using Callabex.Game.Time;
using Callabex.Title;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// The time limit and the scene comments.
    /// </summary>
    [Collection("Game")]
    public class GameOverTests
    {

        private static MapObject Map(GameHarness h)
        {
            // The cast throws InvalidCastException while the title, not a game, is the current
            // task.
            return ((GameManager)h.Task()).GetThisMap();
        }

        private static bool HasGameOver(GameHarness h)
        {
            return Map(h).Device().Form().GetForms().Exists(f => f is GameOverForm);
        }

        /// <summary>
        /// Starts a game with InitTime cut to one second in the config (put back once the game has read it)
        /// and runs it until the game-over window shows.
        /// </summary>
        private static GameHarness TimeUp()
        {
            // The config copied next to the test assembly, which the game reads when a game
            // starts.
            string config = Path.Combine(AppContext.BaseDirectory, "Content", "XML", "WrapConfigXML.xml");
            // Kept so the finally block can write back the exact original text.
            string original = File.ReadAllText(config);
            GameHarness h = new GameHarness();
            try
            {
                // Every InitTime element is set to TimeSpan.FromSeconds(1).Ticks, which is
                // 10,000,000, so the limit is written in ticks.
                Write(config, Regex.Replace(original, "<InitTime>[0-9]+</InitTime>", "<InitTime>" + TimeSpan.FromSeconds(1).Ticks + "</InitTime>"));
                // Starts the game from the title, which is when the shortened limit is read.
                h.Click(410, 320);
            }
            finally
            {
                // Runs even if the click throws, so later tests and runs read the unchanged limit.
                Write(config, original);
            }
            // Stops as soon as the window shows; if it never does within 150 frames, the harness
            // is returned anyway and the test's asserts fail.
            for (int i = 0; i < 150 && HasGameOver(h) == false; i++)
            {
                h.Frames(1);
            }
            return h;
        }

        /// <summary>
        /// Replaces the file in one step, so a test reading it meanwhile sees the old or the new text.
        /// </summary>
        private static void Write(string inPath, string inText)
        {
            File.WriteAllText(inPath + ".tmp", inText);
            // Overwrites the target with the finished temporary file, so no reader sees a
            // half-written config.
            File.Move(inPath + ".tmp", inPath, true);
        }

        [Fact]
        public void TimeUpShowsGameOverWithItsSongAndPauses()
        {
            using (GameHarness h = TimeUp())
            {
                Assert.True(HasGameOver(h));
                // The sound manager's current main song must have switched to the game-over song.
                Assert.Equal("Song/GameOver", GameHarness.Field<object>(Map(h).Device().Sound(), "m_MainSoundName"));
                TimeManager time = GameHarness.Field<TimeManager>(Map(h), "m_TimeManager");
                // The clock is sampled after two more frames and again after twenty; equal values
                // show it has stopped.
                h.Frames(2);
                TimeSpan stopped = time.GetThisTime();
                h.Frames(20);
                Assert.Equal(stopped, time.GetThisTime());
            }
        }

        [Fact]
        public void NewGameStartsAFreshGame()
        {
            using (GameHarness h = TimeUp())
            {
                object old = h.Task();
                (GameHarness.Field<GoldManager>(Map(h), "m_Gold")).AddGenki(-30);
                // The genki was lowered by 30 beforehand, so reading 100 afterwards shows a new
                // gold manager rather than the old one's value. The click lands on the form's
                // new-game button.
                h.Click(270, 313);
                Assert.NotSame(old, h.Task());
                Assert.False(HasGameOver(h));
                Assert.Equal(100, (GameHarness.Field<GoldManager>(Map(h), "m_Gold")).GetGenki());
            }
        }

        [Fact]
        public void BackToTitleGivesAWorkingTitle()
        {
            using (GameHarness h = TimeUp())
            {
                // The game-over form's back-to-title button, 60 pixels below the new-game button.
                h.Click(270, 373);
                Assert.IsType<TitleManager>(h.Task());
                // The same title click as in TimeUp must start a game again.
                h.Click(410, 320);
                Assert.IsType<GameManager>(h.Task());
            }
        }

        [Fact]
        public void BurningTreePlaysTheSentSoldiersCommentsInThePanel()
        {
            using (GameHarness h = new GameHarness())
            {
                h.Click(410, 320);
                SoldierObject player = MapPlay.Player(Map(h));
                (GameHarness.Field<TreeManager>(Map(h), "m_Tree")).AddObject(player.GetTrans()).OnFire();
                // The panel belongs to the scene device of the map's m_Player scene player.
                SceneGroup panel = (GameHarness.Field<SceneDevice>(GameHarness.Field<object>(Map(h), "m_Player"), "m_Device")).SceneGroup();
                // Runs up to 120 frames until the burning tree's comment has made the panel
                // visible.
                for (int i = 0; i < 120 && panel.GetVisiable() == false; i++)
                {
                    h.Frames(1);
                }
                h.Frames(2);
                Assert.True(panel.GetVisiable());
                Assert.Equal(new[] { "木が燃えているよ!" }, Lines(panel));
            }
        }

        [Fact]
        public void SceneCommentsFollowEachOtherAndThePanelHidesOneSecondAfterTheLast()
        {
            using (GameHarness h = new GameHarness())
            {
                h.Click(410, 320);
                ScenePlayer scenes = GameHarness.Field<ScenePlayer>(Map(h), "m_Player");
                SceneGroup panel = GameHarness.Field<SceneDevice>(scenes, "m_Device").SceneGroup();
                FormManager forms = Map(h).Device().Form();
                Action<double> step = s => { scenes.Action(TimeSpan.FromSeconds(s)); forms.Action(TimeSpan.FromSeconds(s)); };
                // Plays scene 1 directly and advances time by hand with step, so the timing is
                // exact rather than depending on frames.
                scenes.Play(1);
                step(0.1);
                Assert.Equal(new[] { "木が燃えているよ!" }, Lines(panel));
                // At 4.9 s in total, the first comment is still shown.
                step(4.8);
                Assert.Equal(new[] { "木が燃えているよ!" }, Lines(panel));
                step(0.2);
                // At 5.2 s in total, the second comment has replaced the first.
                step(0.1);
                Assert.Equal(new[] { "雨を降らせに行くね。" }, Lines(panel));
                step(5);
                step(0.1);
                // At 11.1 s in total, the panel is still visible after the last comment.
                step(0.8);
                Assert.True(panel.GetVisiable());
                step(0.2);
                // At 11.3 s in total, the panel has hidden.
                Assert.False(panel.GetVisiable());
            }
        }

        private static List<string> Lines(SceneGroup inPanel)
        {
            // The lines are the m_Lines list of the panel's m_MessageText object.
            return GameHarness.Field<List<string>>(GameHarness.Field<object>(inPanel, "m_MessageText"), "m_Lines");
        }
    }
}
