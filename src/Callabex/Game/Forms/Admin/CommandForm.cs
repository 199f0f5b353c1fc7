/*
 * Implements an in-game command console with a log text area on top and a single-line input below
 * it, backed by a CommandData registry. When the input raises its change event, the entered line
 * is run through the registry, and the line plus any output is appended to the log. All commands
 * are registered once in the constructor. Several commands are handed the log, the input, this
 * form, the task manager, the form manager or the profiler they act on.
 */
namespace Callabex.Game.Forms.Admin
{
	using System;
	using Microsoft.Xna.Framework;
	using Ralbetro.Xna.Graphics;
	using Ralbetro.Xna.Framework.XnaForms;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Ralbetro.Xna.Framework.Command;
	using Ralbetro.Xna.Framework.XnaForms.Event;
    using Ralbetro.Designe.Task;
	public class CommandForm : Form
	{
		private const string INPUT_FONT = "Font/Middle";
		private const string LOG_FONT = "Font/Small";
		private Text m_Log;
		private CommandText m_InputText;
		private CommandData m_Commands;
		private readonly Vector2 LOG_POS = new Vector2(0, 0);
		private readonly Vector2 LOG_SIZE = new Vector2(400, 320);
		private readonly Vector2 WINDOW_SIZE = new Vector2(420, 400);
		private readonly Vector2 INPUT_POS = new Vector2(0, 320);
		private readonly Vector2 OK_POS = new Vector2(0, 360);
		private readonly Vector2 INPUT_SIZE = new Vector2(420, 30);
		public CommandForm(GameDevice inDevice, GameTaskManager inTask) : base(inDevice.Graphics())
		{
			this.m_InputText = new CommandText(inDevice.Graphics(), INPUT_FONT, this.INPUT_SIZE);
			this.m_InputText.SetPos(this.INPUT_POS);
			this.m_InputText.GetInputChangeEvents().Add(new ActionListener(this.OnAddCreateString));
			base.AddControl(this.m_InputText);
			this.m_Log = new Text(inDevice.Graphics(), LOG_FONT, this.LOG_SIZE);
			this.m_Log.SetPos(this.LOG_POS);
			base.AddControl(this.m_Log);
			// CommandHelp, CommandMan, Clear, Scenario and CommandGrep receive the registry
			// itself. History receives the input control, and CommandFormExit receives this form.
			this.m_Commands = new CommandData();
			this.m_Commands.AddCommand(new CommandHelp(m_Commands));
			this.m_Commands.AddCommand(new CommandMan(m_Commands, m_Log));
			this.m_Commands.AddCommand(new CommandFormExit(this));
			this.m_Commands.AddCommand(new Clear(m_Log, m_Commands));
			this.m_Commands.AddCommand(new Scenario(m_Commands));
			this.m_Commands.AddCommand(new History(m_InputText));
			this.m_Commands.AddCommand(new CommandTaskTree<GameTaskObject,GameDevice>(inTask));
			this.m_Commands.AddCommand(new CommandTaskList<GameTaskObject,GameDevice>(inTask));
			this.m_Commands.AddCommand(new CommandFormTree(inDevice.Form()));
			this.m_Commands.AddCommand(new CommandGrep(m_Commands));
			this.m_Commands.AddCommand(new CommandGameShutdown());
			this.m_Commands.AddCommand(new CommandProfiler(inDevice.Profiler()));
			this.SetSize(WINDOW_SIZE);
		}
		/// <summary>
		/// Public wrapper that empties the log control.
		/// </summary>
		public void LogClear()
		{
			this.m_Log.Clear();
		}
		/// <summary>
		/// The event is cast to StringEvent, so any other event type raises InvalidCastException.
		/// </summary>
		private void OnAddCreateString(Control inControl, ControlEvent inEvent)
		{
			StringEvent stringEvent = (StringEvent)inEvent;
			string line = stringEvent.GetString();
			string pipe_string = this.m_Commands.Action(line);
			// An empty result logs only a backslash, without echoing the line. Otherwise the log
			// gets a backslash, the line, a newline and the output. For example, input "help" with
			// output "x" logs "\help" followed by "x" on the next line.
			if (pipe_string == "")
			{
				this.m_Log.AddString("\\");
			}
			else
			{
				string log_string = "\\" + line + "\n" + pipe_string;
				this.m_Log.AddString(log_string);
			}
		}
	}
}
