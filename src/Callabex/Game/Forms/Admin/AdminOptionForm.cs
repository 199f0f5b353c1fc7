/*
 * Builds a fixed-size admin options window with a check box labelled "Clip" and an OK button. The
 * check box's change event goes to OnWalkChange, and clicking OK disposes the form.
 */
namespace Callabex.Game.Forms.Admin
{
	using Microsoft.Xna.Framework;
	using Ralbetro.Xna.Graphics;
	using Ralbetro.Xna.Framework.XnaForms;
	using Callabex.Game;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Ralbetro.Xna.Framework.XnaForms.Event;
	public class AdminOptionForm : Form
	{
		private const string FONT = "Font/Middle";
		private static readonly Vector2 WINDOW_SIZE = new Vector2(640, 400);
		private static readonly Vector2 WINDOW_POS = new Vector2(120, 120);
		private Button m_OKLabel;
		private readonly Vector2 OK_POS = new Vector2(240, 350);
		private CheckBox m_WalkCheckBox;
		private readonly Vector2 SOUND_LABEL_POS = new Vector2(160, 40);
		private readonly Vector2 SOUND_TRACK_POS = new Vector2(320, 40);
		private readonly Vector2 SPEED_LABEL_POS = new Vector2(160, 120);
		private readonly Vector2 SPEED_TRACK_POS = new Vector2(320, 120);
		private readonly Vector2 TRACK_SIZE = new Vector2(240, 20);
		private readonly Vector2 CLIP_POS = new Vector2(300, 160);
		/// <summary>
		/// Each control gets its position, text and handler before it is passed to base.AddControl.
		/// The window is sized to WINDOW_SIZE last.
		/// </summary>
		public AdminOptionForm(GraphicsManager inGraphics) : base(inGraphics)
		{
			this.m_WalkCheckBox = new CheckBox(inGraphics);
			this.m_WalkCheckBox.SetPos(this.CLIP_POS);
			this.m_WalkCheckBox.SetText("Clip");
			this.m_WalkCheckBox.GetSelectChangeEvents().Add(new ActionListener(this.OnWalkChange));
			base.AddControl(this.m_WalkCheckBox);
			this.m_OKLabel = new Button(inGraphics);
			this.m_OKLabel.SetPos(this.OK_POS);
			this.m_OKLabel.SetText("OK");
			this.m_OKLabel.GetLeftClickEvents().Add(new ActionListener(this.OnOKClick));
			base.AddControl(this.m_OKLabel);
			this.SetSize(WINDOW_SIZE);
		}
		private void OnWalkChange(Control inControl, ControlEvent inEvent)
		{
		}
		/// <summary>
		/// Closes the window by disposing the form. No option value is read or stored here.
		/// </summary>
		protected void OnOKClick(Control inControl, ControlEvent inEvent)
		{
			this.Dispose();
		}
	}
}
