/*
 * Confirmation dialog offering a return to the title screen, with a question label and OK and
 * Cancel buttons. OK raises a TITLE event through the device's listener and leaves the switch
 * itself to whoever handles that event. Cancel disposes the dialog. The device is kept from
 * construction so OK can reach the listener.
 */
using Microsoft.Xna.Framework;
using Ixralin.Main;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
namespace Ixralin.Game.Forms.Menu
{
	public class GotoTitleForm : Form
	{
		private const string FONT = "Font/Middle";
		private static readonly Vector2 OK_POS = new Vector2( 0.0f, 240.0f );
		/// <summary>
		/// Cancel sits 160 pixels to the right of OK on the same row.
		/// </summary>
		private static readonly Vector2 CANCEL_POS = new Vector2( 160.0f, 240.0f );
		private static readonly Vector2 WINDOW_POS = new Vector2( 400.0f, 400.0f );
		private static readonly Vector2 WINDOW_SIZE = new Vector2( 400.0f, 300.0f );
		private static readonly Vector2 CONFIRM_POS = new Vector2( 80.0f, 80.0f );
		private Button m_OKLabel;
		private Button m_CancelLabel;
		private Label m_ConfirmLabel;
		private GameDevice m_Device;
		public GotoTitleForm( GameDevice inDevice ) : base( inDevice.Graphics() )
		{
			m_Device = inDevice;
			m_ConfirmLabel = new Label( inDevice.Graphics() );
			m_ConfirmLabel.SetText( "タイトルへ戻りますか？" );
			m_ConfirmLabel.SetPos( CONFIRM_POS );
			Controls.Add( m_ConfirmLabel );
			m_OKLabel = new Button( inDevice.Graphics() );
			m_OKLabel.SetPos( OK_POS );
			m_OKLabel.SetText( "OK" );
			m_OKLabel.GetLeftClickEvents().Add( OnOKClick );
			Controls.Add( m_OKLabel );
			m_CancelLabel = new Button( inDevice.Graphics() );
			m_CancelLabel.SetPos( CANCEL_POS );
			m_CancelLabel.SetText( "Cancel" );
			m_CancelLabel.GetLeftClickEvents().Add( OnCancelClick );
			Controls.Add( m_CancelLabel );
			SetSize( WINDOW_SIZE );
		}
		protected void OnOKClick( ControlBase inControl, ControlEvent inEvent )
		{
			// The form does not close or dispose itself here; it only raises the TITLE event.
			m_Device.Listener().Invoke( new IxralinMainEvent( IxralinMainEvent.Event.TITLE ) );
		}
		protected void OnCancelClick( ControlBase inControl, ControlEvent inEvent )
		{
			// Cancel disposes the form rather than hiding it.
			Dispose();
		}
	}
}
