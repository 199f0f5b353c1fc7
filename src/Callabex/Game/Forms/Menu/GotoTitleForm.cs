/*
 * Confirmation dialog that asks whether to return to the title, with OK and Cancel buttons. OK
 * sends an IxralinEventTitle to the GameDevice's IxralinMainListener. Cancel only disposes the
 * dialog. The GameDevice is stored at construction so the OK handler can reach it later.
 */
namespace Callabex.Game.Forms.Menu
{
	using Microsoft.Xna.Framework;
	using Ralbetro.Xna.Framework.XnaForms;
	using Ralbetro.Xna.Graphics;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Ralbetro.Xna.Framework.XnaForms.Event;
	using Callabex.Game;
	using Callabex.Listner;
	public class GotoTitleForm : Form
	{
		private const string FONT = "Font/Middle";
		private static readonly Vector2 OK_POS = new Vector2(0, 240);
		private Button m_OKLabel;
		private readonly Vector2 CANCEL_POS = new Vector2(160, 240);
		private Button m_CancelLabel;
		private static readonly Vector2 WINDOW_POS = new Vector2(400, 400);
		private static readonly Vector2 WINDOW_SIZE = new Vector2(400, 300);
		private Label m_ConfirmLabel;
		private readonly Vector2 CONFIRM_POS = new Vector2(80, 80);
		private GameDevice m_Device;
		public GotoTitleForm(GameDevice inDevice) : base(inDevice.Graphics())
		{
			this.m_Device = inDevice;
			this.m_ConfirmLabel = new Label(inDevice.Graphics());
			// Japanese prompt asking whether to return to the title.
			this.m_ConfirmLabel.SetText("タイトルへ戻りますか？");
			this.m_ConfirmLabel.SetPos(this.CONFIRM_POS);
			base.AddControl(this.m_ConfirmLabel);
			this.m_OKLabel = new Button(inDevice.Graphics());
			// OK sits at x 0 and Cancel 160 units to its right, both at y 240.
			this.m_OKLabel.SetPos(OK_POS);
			this.m_OKLabel.SetText("OK");
			this.m_OKLabel.GetLeftClickEvents().Add(new ActionListener(this.OnOKClick));
			base.AddControl(this.m_OKLabel);
			this.m_CancelLabel = new Button(inDevice.Graphics());
			this.m_CancelLabel.SetPos(this.CANCEL_POS);
			this.m_CancelLabel.SetText("Cancel");
			this.m_CancelLabel.GetLeftClickEvents().Add(new ActionListener(this.OnCancelClick));
			base.AddControl(this.m_CancelLabel);
			this.SetSize(WINDOW_SIZE);
		}
		/// <summary>
		/// Unlike OnCancelClick, this handler does not call Dispose on the form.
		/// </summary>
		protected void OnOKClick(Control inControl, ControlEvent inEvent)
		{
			m_Device.IxralinMainListener(new IxralinEventTitle());
		}
		protected void OnCancelClick(Control inControl, ControlEvent inEvent)
		{
			this.Dispose();
		}
	}
}
