/*
 * Tests the admin console inside the running game. A harness starts a map, opens the console with
 * Space and two clicks at fixed screen points, types commands key by key, and reads the console's
 * log through reflection. One test checks that game time stands still while the console is open.
 * The last starts the built game as its own dotnet process, steers it with xdo mouse and key
 * commands, and watches its log file, expecting shutdown to end it with exit code 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Callabex.Game;
using Callabex.Game.Forms.Admin;
using Callabex.Game.Map;
using Callabex.Game.Time;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// The admin console as the player opens it: Space, Admin, a click on the input line, then typing.
    /// </summary>
    [Collection("Game")]
    public class ConsoleTests
    {
        /// <summary>
        /// The help listing in registration order, which the first test expects starting at log
        /// index 1.
        /// </summary>
        private static readonly string[] COMMANDS = { "help", "man", "exit", "clear", "scenario", "history",
            "tasktree", "tasklist", "formtree", "grep", "shutdown", "profiler" };


        private static CommandForm OpenConsole(GameHarness h)
        {
            MapObject map = MapPlay.Start(h);
            h.Key(Keys.Space);
            // Fixed window coordinates: first the Admin entry of the menu that Space opens, then
            // the console's input line.
            h.Click(595, 263);
            h.Click(398, 434);
            return (CommandForm)map.Device().Form().GetForms().Find(f => f is CommandForm);
        }

        private static void Type(GameHarness h, string inLine)
        {
            foreach (char c in inLine)
            {
                // Keys values for letters and digits equal their upper-case character codes, so
                // only space needs its own mapping; other characters are not handled.
                h.Key(c == ' ' ? Keys.Space : (Keys)char.ToUpper(c));
            }
            h.Key(Keys.Enter);
        }

        private static List<string> Log(CommandForm inForm)
        {
            // The lines are held in the private m_Lines list of the private m_Log object, which is
            // why they are read by reflection.
            return GameHarness.Field<List<string>>(GameHarness.Field<object>(inForm, "m_Log"), "m_Lines");
        }

        [Fact]
        public void TypedCommandsShowTheirResultsInTheLog()
        {
            using (GameHarness h = new GameHarness())
            {
                CommandForm console = OpenConsole(h);
                Type(h, "help");
                Assert.Equal(COMMANDS, Log(console).GetRange(1, 12));
                Type(h, "man grep");
                // Index 0 and the twelve help names fill indices 0 to 12. The next line for man
                // grep is at 13 and its single-line output at 14, so the output for 'nothing'
                // lands at 16.
                Assert.StartsWith("grep <word>", Log(console)[14]);
                Type(h, "nothing");
                Assert.Equal("nothing: command not found", Log(console)[16]);
                Type(h, "exit");
                Assert.DoesNotContain(console, ((GameManager)h.Task()).GetThisMap().Device().Form().GetForms());
            }
        }

        [Fact]
        public void GameStaysPausedWhileTheConsoleIsOpen()
        {
            using (GameHarness h = new GameHarness())
            {
                OpenConsole(h);
                TimeManager time = GameHarness.Field<TimeManager>(((GameManager)h.Task()).GetThisMap(), "m_TimeManager");
                TimeSpan before = time.GetThisTime();
                h.Frames(30);
                Assert.Equal(before, time.GetThisTime());
            }
        }

        /// <summary>
        /// The real program in its own process: shutdown typed into the console ends it with code 0.
        /// </summary>
        [Fact]
        public void ShutdownEndsTheProcessWithCodeZero()
        {
            string dir = AppContext.BaseDirectory;
            string log = Path.Combine(dir, "Work", "log", "new.log");
            // The old log is removed first, so the waits below see only lines written by this run.
            File.Delete(log);
            using (Process game = Process.Start(new ProcessStartInfo("dotnet", "Callabex.dll") { WorkingDirectory = dir }))
            {
                try
                {
                    // Once loading is logged, a window exists; the first window id found for the
                    // process is used.
                    Assert.True(WaitFor(() => LogHas(log, "LoadContents Exit")));
                    string window = GameHarness.Xdo("search --pid " + game.Id).Trim().Split('\n')[0];
                    // Each wait repeats its click or key every half second until the expected log
                    // line appears, so input sent before the game is ready is simply tried again.
                    Assert.True(WaitFor(() => LogHas(log, "TaskBegin:MapObject"), () => Hold(window, "mousemove --window " + window + " 410 320 mousedown 1", "mouseup 1")));
                    Assert.True(WaitFor(() => LogHas(log, "= StartMenuForm"), () => Hold(window, "keydown --window " + window + " space", "keyup --window " + window + " space")));
                    Assert.True(WaitFor(() => LogHas(log, "= CommandForm"), () => Hold(window, "mousemove --window " + window + " 595 263 mousedown 1", "mouseup 1")));
                    // The click on the input line and the typed keys are sent once, with no log
                    // line to wait for.
                    Hold(window, "mousemove --window " + window + " 398 434 mousedown 1", "mouseup 1");
                    foreach (string key in new[] { "s", "h", "u", "t", "d", "o", "w", "n", "Return" })
                    {
                        Hold(window, "keydown --window " + window + " " + key, "keyup --window " + window + " " + key);
                    }
                    Assert.True(game.WaitForExit(20000));
                    Assert.Equal(0, game.ExitCode);
                }
                finally
                {
                    // Kill runs only if the process is still alive, for example after a failed
                    // assertion, so no game is left running.
                    if (game.HasExited == false)
                    {
                        game.Kill();
                    }
                }
            }
        }

        private static void Hold(string inWindow, string inDown, string inUp)
        {
            GameHarness.Xdo(inDown);
            // The pause between down and up keeps the button or key pressed long enough for the
            // game's per-frame polling to see it.
            Thread.Sleep(200);
            GameHarness.Xdo(inUp);
            Thread.Sleep(100);
        }

        private static bool LogHas(string inLog, string inText)
        {
            if (File.Exists(inLog) == false)
            {
                return false;
            }
            // Sharing ReadWrite and Delete lets the log be read while the game still has it open
            // for writing.
            using (StreamReader reader = new StreamReader(new FileStream(inLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                return reader.ReadToEnd().Contains(inText);
            }
        }

        /// <summary>
        /// Repeats inStep (if any) until inDone holds, for at most 30 seconds.
        /// </summary>
        private static bool WaitFor(Func<bool> inDone, Action inStep = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                if (inDone())
                {
                    return true;
                }
                inStep?.Invoke();
                Thread.Sleep(500);
            }
            return false;
        }
    }
}
