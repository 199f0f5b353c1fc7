/*
 * Builds a small confirmation dialog asking whether to quit the game, with OK and Cancel buttons
 * added as child controls of a 400 by 300 form. OK builds an IxralinEventExit and hands it to the
 * device. Cancel only disposes this form and raises no event. The device is kept from construction
 * because the OK handler needs it later.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Callabex.Lib.File;

namespace Callabex.Game.Forms.Menu
{
    /// <summary>
    /// 終了Form
    /// </summary>
    public class ExitForm : Form
    {
        /// <summary>
        /// OK位置
        /// </summary>
        private readonly static Vector2 OK_POS = new Vector2(0, 240);
        /// <summary>
        /// Cancel位置
        /// </summary>
        private readonly static Vector2 CANCEL_POS = new Vector2(160, 240);
        /// <summary>
        /// 座標
        /// </summary>
        private readonly static Vector2 WINDOW_POS = new Vector2(400, 400);
        /// <summary>
        /// サイズ
        /// </summary>
        private readonly static Vector2 WINDOW_SIZE = new Vector2(400, 300);
        /// <summary>
        /// Where the question label is placed; the OK and Cancel buttons share y 240, below it, and
        /// sit 160 apart on x.
        /// </summary>
        private readonly static Vector2 CONFIRM_POS = new Vector2(80, 80);

        /// <summary>
        /// フォント
        /// </summary>
        private const string FONT = "Font/Middle";

        /// <summary>
        /// OKラベル
        /// </summary>
        private Button m_OKLabel;
        /// <summary>
        /// キャンセルラベル
        /// </summary>
        private Button m_CancelLabel;
        /// <summary>
        /// コンファーム
        /// </summary>
        private Label m_ConfirmLabel;

        /// <summary>
        /// Kept only so OnOKClick can reach the event listener after the constructor has returned.
        /// </summary>
        private GameDevice m_Device;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDevice"></param>
        public ExitForm(GameDevice inDevice)
            : base(inDevice.Graphics())
        {
            this.m_Device = inDevice;

            this.m_ConfirmLabel = new Label(inDevice.Graphics());
            this.m_ConfirmLabel.SetText("ゲームを終了しますか？");
            this.m_ConfirmLabel.SetPos(CONFIRM_POS);
            this.AddControl(this.m_ConfirmLabel);


            //OKクリック位置
            this.m_OKLabel = new Button(inDevice.Graphics());
            m_OKLabel.SetPos( OK_POS );
            this.m_OKLabel.SetText("OK");
            // Wires the left-click to OnOKClick; a button with no listener here would be shown but
            // would do nothing when clicked.
            this.m_OKLabel.GetLeftClickEvents()
                .Add(new ActionListener( OnOKClick ) );
            this.AddControl(this.m_OKLabel);

            //CANCELクリック位置
            this.m_CancelLabel = new Button(inDevice.Graphics());
            this.m_CancelLabel.SetPos(CANCEL_POS);
            this.m_CancelLabel.SetText("Cancel");
            // Same wiring for Cancel, which routes to OnCancelClick and so closes only this
            // dialog.
            this.m_CancelLabel.GetLeftClickEvents()
                .Add(new ActionListener( OnCancelClick ) );
            this.AddControl(this.m_CancelLabel);

            // Sets the form's own size after the children are added; every child position above
            // falls within 400 by 300.
            this.SetSize(WINDOW_SIZE);


        }

        /// <summary>
        /// OKクリック
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        protected void OnOKClick(Control inControl, ControlEvent inEvent)
        {
            // OK exits the whole game through IxralinMain's listener, not just this form.
            m_Device.IxralinMainListener(new Callabex.Listner.IxralinEventExit() );
        }

        /// <summary>
        /// キャンセルのクリック
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        protected void OnCancelClick(Control inControl, ControlEvent inEvent)
        {
            // Disposing the form is the whole cancel action: no event is sent, so the game keeps
            // running.
            this.Dispose();
        }
    }
}
