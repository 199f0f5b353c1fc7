/*
 * Admin console window with a log area above a command input line and an OK button. Each string
 * the input control reports is run through a CommandData registry, and the input and its result
 * are appended to the log. The registered commands receive the registry, the log, the input
 * control, the form itself and the form manager, so commands can act on the console that runs
 * them. OK only hides the window.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.Command;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
namespace Ixralin.Game.Forms.Admin
{
	public class CommandForm : Form
	{
		private const string INPUT_FONT = "Font/Middle";
		private const string LOG_FONT = "Font/Small";
		/// <summary>
		/// The log fills the top 320 pixels, the input starts at y 320 and the OK button at y 360,
		/// inside a 420 by 400 window.
		/// </summary>
		private readonly Vector2 LOG_POS = new Vector2( 0.0f, 0.0f );
		private readonly Vector2 LOG_SIZE = new Vector2( 400.0f, 320.0f );
		private readonly Vector2 WINDOW_SIZE  = new Vector2( 420.0f, 400.0f );
		private readonly Vector2 INPUT_POS = new Vector2( 0.0f, 320.0f );
		private readonly Vector2 OK_POS = new Vector2( 0.0f, 360.0f );
		private readonly Vector2 INPUT_SIZE = new Vector2( 420.0f, 160.0f );
		private Button m_OKLabel;
		private Text m_Log;
		private CommandText m_InputText;
		private CommandData m_CommandManager;
		public CommandForm( GameDevice inDevice, FormManager inFormManager, GameTaskManager inTask ) : base( inDevice.Graphics() )
		{
			m_OKLabel = new Button( inDevice.Graphics() );
			m_OKLabel.SetPos( OK_POS );
			m_OKLabel.SetText( "OK" );
			m_OKLabel.GetLeftClickEvents().Add( OnOKClick );
			Controls.Add( m_OKLabel );
			m_InputText = new CommandText( inDevice.Graphics(), INPUT_FONT, INPUT_SIZE );
			m_InputText.SetPos( INPUT_POS );
			m_InputText.GetInputChangeEvents().Add( OnAddCreateString );
			Controls.Add( m_InputText );
			m_Log = new Text( inDevice.Graphics(), LOG_FONT, LOG_SIZE );
			m_Log.SetPos( LOG_POS );
			Controls.Add( m_Log );
			// Commands are registered after the controls are created, because several of them take
			// m_Log or m_InputText.
			m_CommandManager = new CommandData();
			m_CommandManager.AddCommand( new CommandHelp( m_CommandManager ) );
			m_CommandManager.AddCommand( new CommandMan( m_CommandManager, m_Log ) );
			m_CommandManager.AddCommand( new FormExit( this ) );
			m_CommandManager.AddCommand( new Clear( m_Log, m_CommandManager ) );
			m_CommandManager.AddCommand( new Scenario( m_CommandManager ) );
			m_CommandManager.AddCommand( new History( m_InputText ) );
			m_CommandManager.AddCommand( new CommandFormTree( inFormManager ) );
			m_CommandManager.AddCommand( new CommandGrep( m_CommandManager ) );
			// Without the standard close button, OK is the form's own control for hiding it.
			SetHasCloseButton( false );
			SetSize( WINDOW_SIZE );
		}
		public void LogClear()
		{
			m_Log.Clear();
		}
		private void OnAddCreateString( ControlBase inControl, ControlEvent inEvent )
		{
			// The cast requires every input-change event to be a StringEvent; any other event type
			// throws InvalidCastException.
			StringEvent stringEvent = ( StringEvent ) inEvent;
			
			string inString = stringEvent.GetString();
			string result = m_CommandManager.Action( inString );
			// The literal "\\" is a single backslash. Entering help with result R logs a
			// backslash, then help, a newline, and R.
			string log_string = "\\" + inString + "\n" + result;
			m_Log.AddString( log_string );
		}
		protected void OnOKClick( ControlBase inControl, ControlEvent inEvent )
		{
			// Only hides the form; the controls and the command registry are not disposed here.
			Hide();
		}
	}
}
