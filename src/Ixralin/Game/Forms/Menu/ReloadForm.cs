/*
 * A restart-confirmation dialog holding a question label and OK and Cancel buttons, all placed in
 * the form's own 400 by 300 area. The constructor wires both click handlers: OK sends a GAME event
 * to the listener passed in, and Cancel disposes the form. What a restart does is decided entirely
 * by that listener.
 */
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Component;
using Ralbetro.Xna.Framework.XnaForms;
using Ixralin.Game.Forms.Menu.ESC;
using Ralbetro.Xna.Framework.XnaForms.Component.MyObject;

namespace Ixralin.Game.Forms.Menu
{
    public class ReloadForm : Form
    {
        // フォント
        private const string FONT = "Font/Middle";

        /// <summary>
        /// OK sits at the left edge and Cancel 160 to its right, both at y 240, inside the 300-high
        /// window.
        /// </summary>
        private static readonly Vector2 OK_POS = new Vector2(0, 240);
        private static readonly Vector2 CANCEL_POS = new Vector2(160, 240);

        private static readonly Vector2 WINDOW_POS = new Vector2(400, 400);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(400, 300);

        private static readonly Vector2 CONFIRM_POS = new Vector2(80, 80);

        private Button m_OKLabel;
        private Button m_CancelLabel;

        private Label m_ConfirmLabel;

        private ActionListener m_Listener;


        public ReloadForm(GameDevice inDevice, ActionListener inListener)
            : base(inDevice.Graphics())
        {
            m_Listener = inListener;
            m_ConfirmLabel = new Label(inDevice.Graphics());
            m_ConfirmLabel.SetText("ゲームをやり直しますか？");
            m_ConfirmLabel.SetPos(CONFIRM_POS);
            this.Controls.Add(m_ConfirmLabel);

            m_OKLabel = new Button(inDevice.Graphics());
            m_OKLabel.SetPos(OK_POS);
            m_OKLabel.SetText("OK");
            m_OKLabel.GetLeftClickEvents().Add(OnOKClick);
            this.Controls.Add(m_OKLabel);

            m_CancelLabel = new Button(inDevice.Graphics());
            m_CancelLabel.SetPos(CANCEL_POS);
            m_CancelLabel.SetText("Cancel");
            m_CancelLabel.GetLeftClickEvents().Add(OnCancelClick);
            this.Controls.Add(m_CancelLabel);

            // The size is set after all controls are added; the question label at (80, 80) and the
            // buttons at y 240 lie within 400 by 300.
            this.SetSize(WINDOW_SIZE);
        }

        protected void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // OK does not close the form; it only reports a GAME event and leaves the rest to the
            // listener.
            m_Listener(new IxralinMainEvent(IxralinMainEvent.Event.GAME));
        }

        protected void OnCancelClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Cancel disposes the form without calling the listener, so no event is sent.
            Dispose();
        }
    }
}
