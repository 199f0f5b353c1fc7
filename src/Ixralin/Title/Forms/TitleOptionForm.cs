/*
 * Builds the title-screen options dialog: two radio groups for input mode and screen mode, edge
 * and shadow check boxes, and OK and Cancel buttons placed at fixed offsets in a 400 by 300
 * window. Callers seed the controls through the Set methods, show the form, then read the choices
 * back through the Get methods. OK closes the form with DialogResult.OK, while Cancel and
 * OnRightClick close it with DialogResult.Cancel. Radio selections are plain indices whose meaning
 * comes from the order in which the labels are added in the constructor.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;
namespace Ixralin.Title.Forms
{
    /// <summary>
    /// タイトルのオプションのフォーム
    /// </summary>
    public class TitleOptionForm : Form
    {
        /// <summary>
        /// Each position is a control offset. Controls in the same row share a y value and sit 200
        /// apart in x.
        /// </summary>
        private static readonly Vector2 MOUSE_POS = new Vector2(0, 0);
        private static readonly Vector2 KEYBOARD_POS = new Vector2(200, 0);

        private static readonly Vector2 WINDOW_MODE_POS = new Vector2(0, 50);
        private static readonly Vector2 FULL_MODE_POS = new Vector2(200, 50);

        private static readonly Vector2 EDGE_POS = new Vector2(0, 100);
        private static readonly Vector2 SHADOW_POS = new Vector2(200, 100);

        private static readonly Vector2 OK_POS = new Vector2(0, 270);
        private static readonly Vector2 CANCEL_POS = new Vector2(200, 270);

        private static Vector2 WINDOW_SIZE = new Vector2(400, 300);

        private RadioButtons m_LogicModes;
        private RadioButtons m_WindowModes;

        private CheckBox m_EdgeBox;
        private CheckBox m_ShadowBox;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TitleOptionForm()
        {
            // Index 0 is the mouse option and index 1 is the keyboard option; SetLogicMode and
            // GetLogicModes rely on this order.
            m_LogicModes = new RadioButtons();
            m_LogicModes.AddString("マウス", MOUSE_POS);
            m_LogicModes.AddString("キーボード", KEYBOARD_POS);
            Controls.Add(m_LogicModes);

            m_WindowModes = new RadioButtons();
            // Full screen is added first, so it is index 0 and window is index 1; SetFullscreen
            // and GetFullscreen depend on this order.
            m_WindowModes.AddString("フルスクリーン",  WINDOW_MODE_POS);   
            m_WindowModes.AddString("ウィンドウ",  FULL_MODE_POS);      
            Controls.Add(m_WindowModes);

            Button okButton = new Button();
            okButton.SetText("OK");
            okButton.SetPos(OK_POS);
            // A left click on either button closes the form through Dispose with the matching
            // result.
            okButton.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.SetText("Cancel");
            cancelButton.SetPos(CANCEL_POS);
            cancelButton.GetLeftClickEvents().Add(OnCancelClick);
            Controls.Add(cancelButton);
              
            m_EdgeBox = new CheckBox();
            m_EdgeBox.SetText("Edge");
            m_EdgeBox.SetPos(EDGE_POS);
            Controls.Add(m_EdgeBox);

            m_ShadowBox = new CheckBox();
            m_ShadowBox.SetText("Shadow");
            m_ShadowBox.SetPos(SHADOW_POS);
            Controls.Add(m_ShadowBox);

            SetSize(WINDOW_SIZE);
        }

        /// <summary>
        /// シャドウ描画するかセット
        /// </summary>
        public void SetShadowFlag(bool inFlag)
        {
            // This only sets the check state; the value is read back later through GetShadowFlag.
            m_ShadowBox.SetChecked(inFlag);      
        }
        /// <summary>
        /// シャドウ描画するかゲット
        /// </summary>
        public bool GetShadowFlag()
        {
            return m_ShadowBox.GetCheck();
        }

        /// <summary>
        /// エッジ描画するかセット
        /// </summary>
        public void SetEdgeFlag(bool inFlag)
        {
            m_EdgeBox.SetChecked(inFlag);
        }
        /// <summary>
        /// エッジ描画するかゲット
        /// </summary>
        public bool GetEdgeFlag()
        {
            return m_EdgeBox.GetCheck();
        }

        #region FormMothods

        private void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Closing with OK lets the caller tell acceptance from cancellation before reading the
            // Get methods.
            Dispose(Form.DialogResult.OK);
        }

        /// <summary>
        /// ロジックモードを設定
        /// </summary>
        public void SetLogicMode(bool inMode)
        {
            if (inMode)
            {
                // True selects index 1, the keyboard option; false selects the mouse option.
                m_LogicModes.SetSelectIndex(1);
            }
            else
            {
                m_LogicModes.SetSelectIndex(0);
            }
        }

        /// <summary>
        /// ウィンドウモード設定
        /// </summary>
        public int GetWindowModes()
        {
            // Returns the raw index: 0 for full screen, 1 for window.
            return m_WindowModes.GetSelectIndex();
        }

        /// <summary>
        /// ロジットモード設定
        /// </summary>
        public int GetLogicModes()
        {
            // Returns the raw index: 0 for mouse, 1 for keyboard.
            return m_LogicModes.GetSelectIndex();
        }

        public void SetFullscreen(bool inFullscreen)
        {
            if (inFullscreen)
            {
                m_WindowModes.SetSelectIndex(0);
            }
            else
            {
                m_WindowModes.SetSelectIndex(1);
            }

        }

        public bool GetFullscreen()
        {
            // Any index other than 0 returns false.
            if (m_WindowModes.GetSelectIndex() == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        public void OnCancelClick(ControlBase inControl, ControlEvent inEvent)
        {
            Dispose(Form.DialogResult.Cancel);
        }

        /// <summary>
        /// 右クリックだった。
        /// </summary>
        public void OnRightClick(ControlBase inControl, ControlEvent inEvent)
        {
            Dispose(Form.DialogResult.Cancel);
        }

        #endregion

    }
}
