using System;
using System.Diagnostics;
using System.Reflection;
using Ralbetro.IO;

namespace Callabex.Tests
{
    /// <summary>
    /// The program as Program.Main starts it, run frame by frame in a real window (under xvfb-run),
    /// clicked and typed at with xdotool as a person would.
    /// </summary>
    public class GameHarness : IDisposable
    {
        public IxralinMain Game;
        public MyLogger Logger;
        private string m_Window;

        public GameHarness()
        {
            Logger = new MyLogger(ClickOnceHelper.CreateWorkPath("log/new.log"));
            Game = new IxralinMain(Logger);
            Frames(3);
            // The newest window of this process (an earlier game's window may not be gone yet).
            m_Window = "0";
            foreach (string w in Xdo("search --pid " + Environment.ProcessId).Split((char)10, StringSplitOptions.RemoveEmptyEntries))
            {
                m_Window = long.Parse(w) > long.Parse(m_Window) ? w : m_Window;
            }
        }

        public void Frames(int inCount)
        {
            // RunOneFrame does not pump the window's events; the platform's own loop step does.
            object platform = typeof(Microsoft.Xna.Framework.Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            MethodInfo pump = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < inCount; i++)
            {
                pump.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// 左クリック（押して数フレーム、離して数フレーム）
        /// </summary>
        public void Click(int inX, int inY)
        {
            Xdo("mousemove --window " + m_Window + " " + inX + " " + inY);
            Frames(2);
            Xdo("mousedown 1");
            Frames(2);
            Xdo("mouseup 1");
            Frames(2);
        }

        public void Key(string inKey)
        {
            Xdo("keydown --window " + m_Window + " " + inKey);
            Frames(2);
            Xdo("keyup --window " + m_Window + " " + inKey);
            Frames(2);
        }

        /// <summary>
        /// 今のタスク（タイトルかゲーム）
        /// </summary>
        public object Task()
        {
            return typeof(IxralinMain).GetField("m_ThisTask", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public static string Xdo(string inArgs)
        {
            Process p = Process.Start(new ProcessStartInfo("xdotool", inArgs) { RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Give the X server time to hand the events to the game's window before the next frame.
            System.Threading.Thread.Sleep(30);
            return output;
        }

        public void Dispose()
        {
            Game.Dispose();
            Logger.Dispose();
        }
    }
}
