/*
 * Tests for the command console. A CommandData holding help, man, grep and scenario is driven
 * through Action strings to check listing, lookup, pipes and multi-line scenarios. Other tests run
 * the task tree and task list commands on a small task hierarchy and toggle the profiler command.
 * The last tests drive a CommandText box through a minimal form stack, using made-up mouse and
 * keyboard states, to check line entry and history recall.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Framework.Command;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Xunit;

namespace Callabex.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Two empty task types whose class names appear in the tree output, so the root can be
        /// told apart from the added children.
        /// </summary>
        private class Root : TaskObject<object> { }
        private class Child : TaskObject<object> { }
        private class Tasks : TaskManager<TaskObject<object>, object>
        {
            protected override TaskObject<object> New() { return new Root(); }
        }

        private CommandData m_Data = new CommandData();

        /// <summary>
        /// The order of registration here is the order help prints.
        /// </summary>
        public CommandTests()
        {
            m_Data.AddCommand(new CommandHelp(m_Data));
            m_Data.AddCommand(new CommandMan(m_Data, null));
            m_Data.AddCommand(new CommandGrep(m_Data));
            m_Data.AddCommand(new Scenario(m_Data));
        }

        [Fact]
        public void HelpListsEveryRegisteredCommand()
        {
            Assert.Equal("help\nman\ngrep\nscenario", m_Data.Action("help"));
        }

        [Fact]
        public void ManDescribesTheNamedCommand()
        {
            Assert.Equal(m_Data.Find("grep").GetDescription(), m_Data.Action("man grep"));
            Assert.Contains("nothing", m_Data.Action("man nothing"));
        }

        [Fact]
        public void UnknownCommandIsReported()
        {
            // The second stage of the pipe is unknown, so only its error comes back and the help
            // output is dropped.
            Assert.Equal("nothing: command not found", m_Data.Action("help | nothing"));
        }

        [Fact]
        public void PipeIntoGrepKeepsTheLinesHoldingTheWord()
        {
            // grep n keeps the help lines that contain n: man and scenario, but not help or grep.
            Assert.Equal("man\nscenario", m_Data.Action("help | grep n"));
        }

        [Fact]
        public void ScenarioRunsEachLineAndJoinsTheOutputs()
        {
            string expect = m_Data.Find("help").GetDescription() + "\nnothing: command not found\nhelp\nman\ngrep\nscenario";
            // The argument is split on ';' and the spaces around each part don't change the
            // command name, so 'man help', 'nothing' and 'help' run in turn and their outputs are
            // joined with newlines.
            Assert.Equal(expect, m_Data.Action("scenario man help;nothing ; help"));
        }

        [Fact]
        public void TaskTreeIndentsChildrenByDepth()
        {
            Tasks tasks = new Tasks();
            Child child = new Child();
            tasks.AddRootChild(child);
            child.AddChildTask(new Child());
            tasks.AddRootChild(new Root());
            // The tree output indents two spaces per level below the root; the list output gives
            // the same tasks in the same order with no indent.
            Assert.Equal("Root\n  Child\n    Child\n  Root", new CommandTaskTree<TaskObject<object>, object>(tasks).Run("", ""));
            Assert.Equal("Root\nChild\nChild\nRoot", new CommandTaskList<TaskObject<object>, object>(tasks).Run("", ""));
        }

        [Fact]
        public void ProfilerSwitchesOnOffAndToggles()
        {
            DrawProfilerString profiler = new DrawProfilerString(null, "Font/Small");
            CommandProfiler command = new CommandProfiler(profiler);
            Assert.Equal("profiler on", command.Run("on", ""));
            // An empty argument toggles, so after 'on' it switches back off.
            Assert.Equal("profiler off", command.Run("", ""));
            Assert.False(profiler.GetIsDrawDisplay());
            // Any other argument gets the usage text.
            Assert.Equal("profiler: on|off", command.Run("up", ""));
        }

        /// <summary>
        /// Wires a CommandText into a desktop form and records every line it raises through its
        /// input change event. The constructor ends with one left click at (5, 5) before any
        /// typing.
        /// </summary>
        private class Console
        {
            public TestCore Core = new TestCore();
            public MouseManager Mouse;
            public KeyboardManager Key;
            public FormManager Forms;
            public CommandText Input = new CommandText(null, "Font/Middle", new Vector2(100, 20));
            public List<string> Lines = new List<string>();

            public Console()
            {
                Mouse = new MouseManager(Core);
                Key = new KeyboardManager(Core);
                Forms = new FormManager(null, Mouse, Key, new XInputManager(Core));
                Form desktop = new Form(null);
                desktop.AddControl(Input);
                Forms.ShowDesktopForm(desktop);
                Input.GetInputChangeEvents().Add((c, e) => Lines.Add(((StringEvent)e).GetString()));
                Frame(true);
                Frame(false);
            }

            public void Frame(bool inLeft, params Keys[] inKeys)
            {
                Mouse.Update(new MouseState(5, 5, 0, inLeft ? ButtonState.Pressed : ButtonState.Released,
                    ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
                Key.Update(new KeyboardState(inKeys));
                Forms.Action(TimeSpan.FromMilliseconds(16));
            }

            public void Type(params Keys[] inKeys)
            {
                foreach (Keys key in inKeys)
                {
                    Frame(false, key);
                    Frame(false);
                }
            }
        }

        [Fact]
        public void CommandTextRaisesTheTypedLineOnEnterAndClearsIt()
        {
            Console console = new Console();
            // Back removes the x and OemPipe types '|', giving 'a |1'; Enter raises the line and
            // clears the box, so the later B starts fresh.
            console.Type(Keys.A, Keys.X, Keys.Back, Keys.Space, Keys.OemPipe, Keys.D1, Keys.Enter);
            // Shift is held in the same frame as B, so the letter comes out upper case.
            console.Frame(false, Keys.LeftShift, Keys.B);
            console.Type(Keys.Enter);
            Assert.Equal(new[] { "a |1", "B" }, console.Lines);
        }

        [Fact]
        public void UpAndDownRecallEarlierLines()
        {
            Console console = new Console();
            console.Type(Keys.A, Keys.Enter, Keys.B, Keys.Enter, Keys.Up, Keys.Up, Keys.Down, Keys.Enter);
            console.Type(Keys.Up, Keys.Down, Keys.Enter);
            // Up, Up reaches a, Down returns to b, and Enter raises b again. Then Up followed by
            // Down goes past the newest entry, so Enter raises an empty line, which the History
            // command does not list.
            Assert.Equal(new[] { "a", "b", "b", "" }, console.Lines);
            Assert.Equal("a\nb\nb", new History(console.Input).Run("", ""));
        }
    }
}
