/*
 * Shows a small confirmation window asking whether to restart the game, with an OK and a Cancel
 * button. OK passes a new IxralinEventGame to the device's IxralinMainListener. Cancel only
 * disposes the form. All positions and the window size are fixed constants.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;

namespace Callabex.Game.Forms.Menu
{ 
    public class ReloadForm : Ralbetro.Xna.Framework.XnaForms.Form
    {
        /// <summary>
        /// OK and Cancel share y 240 and sit 160 apart on x, inside the 400 by 300 window set at
        /// the end of the constructor.
        /// </summary>
        private static readonly Vector2 OK_POS = new Vector2(0, 240.0f);
        private static readonly Vector2 CANCEL_POS = new Vector2(160, 240.0f);

        private static readonly Vector2 WINDOW_POS = new Vector2(400, 400.0f);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(400, 300.0f);

        private static readonly  Vector2 CONFIRM_POS = new Vector2(80, 80.0f);
        private Button m_OKLabel;
        private Button m_CancelLabel;
        private const String FONT = "Font/Middle";
        private GameDevice m_Device;
        private Label m_ConfirmLabel;
        /// <summary>
        /// Adds the prompt label, then the OK button, then the Cancel button to the form. Each
        /// button's handler is registered through its left-click event list.
        /// </summary>
        public ReloadForm(GameDevice inDevice)
            : base(inDevice.Graphics())
        {
            m_Device = inDevice;

            //文字列
            m_ConfirmLabel = new Label(inDevice.Graphics());
            m_ConfirmLabel.SetText("ゲームをやり直しますか？");
            m_ConfirmLabel.SetPos(CONFIRM_POS);
            base.AddControl(m_ConfirmLabel);


            //OK
            m_OKLabel = new Button(inDevice.Graphics());
            m_OKLabel.SetPos( OK_POS );

            m_OKLabel.SetText("OK");
            m_OKLabel.GetLeftClickEvents().Add(OnOKClick);

            base.AddControl(m_OKLabel);

            //Cancel
            m_CancelLabel = new Button(inDevice.Graphics());
            m_CancelLabel.SetPos(CANCEL_POS);
            m_CancelLabel.SetText("Cancel");
            m_CancelLabel.GetLeftClickEvents().Add(OnCancelClick);
            base.AddControl(m_CancelLabel);

            //ウィンドウのサイズ
            SetSize(WINDOW_SIZE);


        }
        protected void OnOKClick(Control inControl, ControlEvent inEvent)
        {
            // Only raises the game event. The form is not disposed here.
            m_Device.IxralinMainListener(new Listner.IxralinEventGame());
        }
        protected void OnCancelClick(Control inControl, ControlEvent inEvent)
        {
            // Cancel closes the window by disposing it and raises no event.
            Dispose();
        }
    }
}
