/*
 * Shows an exit confirmation window with a text label and OK and Cancel buttons, placed at fixed
 * offsets in a 400 by 300 window. OK does not close the window itself. It sends an EXIT
 * IxralinMainEvent to the listener passed in at construction, and what happens next depends on how
 * that listener handles the event. Cancel only disposes this form and sends nothing.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ixralin.Game.Forms.Menu
{
    //-----------------------------------------------------
    /// <summary>
    /// ゲーム終了確認フォーム
    /// </summary>
    //-----------------------------------------------------
    public class ExitForm:Form
    {
        private const string FONT = "Font/Middle";
        
        //---------------
        // メンバ変数
        //---------------
        private Button m_OKLabel;
        private Button m_CancelLabel;
        private Label m_ConfirmLabel;
        /// <summary>
        /// This is the callback supplied by the creator. OnOKClick invokes it directly, so the
        /// constructor expects a non-null listener.
        /// </summary>
        private ActionListener m_Listener;

        private static readonly Vector2 OK_POS = new Vector2(0,240);
        private static readonly Vector2 CANCEL_POS = new Vector2(160, 240);
        private static readonly Vector2 WINDOW_POS = new Vector2(400, 400);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(400, 300);
        private static readonly Vector2 CONFIRM_POS = new Vector2(80, 80);
        
        //--------------------------------------------------
        /// <summary>
        /// ウインドウ作成
        /// </summary>
        //--------------------------------------------------
        public ExitForm(GameDevice inDevice, ActionListener inListener):
            base(inDevice.Graphics())
        {
            m_Listener = inListener;
            m_ConfirmLabel = new Label(inDevice.Graphics());
            m_ConfirmLabel.SetText("ゲームを終了しますか？");
            m_ConfirmLabel.SetPos(CONFIRM_POS);
            Controls.Add(m_ConfirmLabel);

            m_OKLabel = new Button(inDevice.Graphics());
            m_OKLabel.SetPos(OK_POS);
            m_OKLabel.SetText("OK");
            // Both buttons react to left clicks only, because their handlers are registered on the
            // left-click event lists.
            m_OKLabel.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(m_OKLabel);

            m_CancelLabel = new Button(inDevice.Graphics());
            m_CancelLabel.SetPos(CANCEL_POS);
            m_CancelLabel.SetText("Cancel");
            m_CancelLabel.GetLeftClickEvents().Add(OnCancelClick);
            Controls.Add(m_CancelLabel);

            // The two buttons share row y=240 of the 400 by 300 window, with OK at x=0 and Cancel
            // at x=160. The label sits above them at 80,80.
            SetSize(WINDOW_SIZE);
        }

        //-----------------------------------------------
        /// <summary>
        /// OK押された場合
        /// </summary>
        //-----------------------------------------------
        protected void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // The form stays open after this call, because closing or exiting is left to the
            // listener's handling of EXIT.
            m_Listener(new IxralinMainEvent(IxralinMainEvent.Event.EXIT));
        }

        //-----------------------------------------------
        /// <summary>
        /// Cancel押された場合
        /// </summary>
        //-----------------------------------------------
        protected void OnCancelClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Dispose closes only this confirmation, and no event reaches the listener.
            Dispose();
        }
    }
}
