using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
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

        public GameHarness()
        {
            Logger = new MyLogger(ClickOnceHelper.CreateWorkPath("log/new.log"));
            Game = new IxralinMain(Logger);
            Frames(3);
        }

        public void Frames(int inCount)
        {
            // RunOneFrame does not pump the window's events; the platform's own loop step does.
            object platform = Field<object>(Game, "Platform");
            MethodInfo pump = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < inCount; i++)
            {
                pump.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Runs frames until the game has seen inDone (an xdotool event reaches SDL a little later,
        /// later still on a busy machine).
        /// </summary>
        private void WaitFor(Func<bool> inDone)
        {
            for (int i = 0; i < 100 && inDone() == false; i++)
            {
                Frames(1);
            }
            Frames(1);
        }

        /// <summary>
        /// The program's newest window: the last test's may not be gone yet, and on a busy machine
        /// xdotool's search now and then finds nothing (search again).
        /// </summary>
        public static string Window()
        {
            string[] windows = new string[0];
            for (int i = 0; i < 50 && windows.Length == 0; i++)
            {
                windows = Xdo("search --pid " + Environment.ProcessId).Split((char)10, StringSplitOptions.RemoveEmptyEntries);
            }
            return windows.OrderBy(long.Parse).Last();
        }

        /// <summary>
        /// Presses and lets go of a key, each seen by the game in its own frame.
        /// </summary>
        public void Key(Keys inKey)
        {
            string name = inKey == Keys.Space ? "space" : inKey == Keys.Enter ? "Return" : inKey.ToString().TrimStart('D').ToLower();
            Xdo("keydown --window " + Window() + " " + name);
            WaitFor(() => Keyboard.GetState().IsKeyDown(inKey));
            Xdo("keyup --window " + Window() + " " + name);
            WaitFor(() => Keyboard.GetState().IsKeyUp(inKey));
        }

        /// <summary>
        /// Clicks at a point of the window (inButton 1 left, 3 right), each step seen by the game
        /// (SDL gives the window the mouse focus, and so the pointer's place, on the press).
        /// </summary>
        public void Click(int inX, int inY, int inButton = 1)
        {
            Func<MouseState, ButtonState> button = m => inButton == 1 ? m.LeftButton : m.RightButton;
            Xdo("mousemove --window " + Window() + " " + inX + " " + inY);
            Xdo("mousedown " + inButton);
            WaitFor(() => button(Mouse.GetState()) == ButtonState.Pressed);
            Xdo("mouseup " + inButton);
            WaitFor(() => button(Mouse.GetState()) == ButtonState.Released);
        }

        /// <summary>
        /// A private field, looked for in the object's class and then in its base classes
        /// </summary>
        public static T Field<T>(object inObject, string inName)
        {
            for (Type t = inObject.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                {
                    return (T)f.GetValue(inObject);
                }
            }
            throw new MissingFieldException(inName);
        }

        /// <summary>
        /// 今のタスク（タイトルかゲーム）
        /// </summary>
        public object Task()
        {
            return Field<object>(Game, "m_ThisTask");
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
