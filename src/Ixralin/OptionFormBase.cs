/*
 * Options dialog shared between screens. It has radio groups for mouse or keyboard control and for
 * fullscreen or window, check boxes for edge and shadow shading, and OK and Cancel buttons. The
 * constructor loads the current global settings and graphics state into the controls. Both buttons
 * close the form through Dispose with a result, and the dispose handler registered in the
 * constructor applies and saves the choices unless the result is CANCEL. GameOptionForm extends
 * that handler after calling this one.
 */
using Ixralin.Game.Map.Forms;
using Ixralin.Lib.File;
using Microsoft.Xna.Framework;
using Ralbetro.IO;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;

namespace Ixralin
{
    /// <summary>
    /// 共用するオプションフォームクラス
    /// </summary>
    public class OptionFormBase: Form
    {
        /// <summary>
        /// Layout in form coordinates: control mode on the first row, window mode 50 below, the
        /// shading boxes at 100, and the buttons at 270. The second item of each row sits 200 to
        /// the right.
        /// </summary>
        private static readonly Vector2 MOUSE_POS = new Vector2(0, 0);
        private static readonly Vector2 KEYBOARD_POS = new Vector2(200, 0);

        private static readonly Vector2 WINDOW_MODE_POS = new Vector2(0, 50);
        private static readonly Vector2 FULL_MODE_POS = new Vector2(200, 50);

        private static readonly Vector2 EDGE_POS = new Vector2(0, 100);
        private static readonly Vector2 SHADOW_POS = new Vector2(200, 100);

        private static readonly Vector2 OK_POS = new Vector2(0, 270);
        private static readonly Vector2 CANCEL_POS = new Vector2(200, 270);

        /// <summary>
        /// 400 by 300, enough for two 200-wide columns and the button row at 270.
        /// </summary>
        private static Vector2 WINDOW_SIZE = new Vector2(400, 300);

        private RadioButtons m_LogicModes;
        private RadioButtons m_WindowModes;
        private CheckBox m_EdgeBox;
        private CheckBox m_ShadowBox;
        private IOptionDevice m_Device;

        public OptionFormBase(IOptionDevice inDevice)
            :base(inDevice.Graphics())
        {
            m_LogicModes = new RadioButtons(inDevice.Graphics());
            // Index 0 is the mouse entry and index 1 the keyboard entry; SetLogicMode and
            // OnDispose rely on this order.
            m_LogicModes.AddString("マウス", MOUSE_POS);
            m_LogicModes.AddString("キーボード", KEYBOARD_POS);
            Controls.Add(m_LogicModes);

            m_WindowModes = new RadioButtons(inDevice.Graphics());
            // Index 0 is labelled fullscreen and index 1 window. SetFullscreen, GetFullscreen and
            // OnDispose all treat index 0 as fullscreen.
            m_WindowModes.AddString("フルスクリーン", WINDOW_MODE_POS);
            m_WindowModes.AddString("ウィンドウ", FULL_MODE_POS);
            Controls.Add(m_WindowModes);

            var ok_button = new Button(inDevice.Graphics());
            ok_button.SetText("OK");
            ok_button.SetPos(OK_POS);
            // OK and Cancel only close the form with a result; all applying of settings happens in
            // the dispose handler.
            ok_button.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(ok_button);

            var cancel_button = new Button(inDevice.Graphics());
            cancel_button.SetText("Cancel");
            cancel_button.SetPos(CANCEL_POS);
            cancel_button.GetLeftClickEvents().Add(OnCancelClick);
            Controls.Add(cancel_button);

            m_EdgeBox = new CheckBox(inDevice.Graphics());
            m_EdgeBox.SetText("Edge");
            m_EdgeBox.SetPos(EDGE_POS);
            Controls.Add(m_EdgeBox);

            m_ShadowBox = new CheckBox(inDevice.Graphics());
            m_ShadowBox.SetText("Shadow");
            m_ShadowBox.SetPos(SHADOW_POS);
            Controls.Add(m_ShadowBox);
            
            // The controls are filled from current settings only once they all exist, since the
            // setters write straight into them.
            SetSize(WINDOW_SIZE);
            m_Device = inDevice;
            SetLogicMode(inDevice.Global().LogicFlag);
            // Fullscreen state is read from the live graphics manager, whereas the other three
            // values come from the global settings.
            SetFullscreen(inDevice.Graphics().IsFullScreen());
            SetEdgeFlag(inDevice.Global().LineShaderFlag);
            SetShadowFlag(inDevice.Global().ShadowShaderFlag);
            // Registers the virtual OnDispose, so a subclass override is what runs when the form
            // closes.
            AddDisposeEvent(OnDispose);
        }

        /// <summary>
        /// フォームが破棄されたときの処理
        /// </summary>
        /// <param name="inDispose"></param>
        /// <param name="inResult"></param>
        protected virtual void OnDispose(Form inDispose, DialogResult inResult)
        {
            // Cancel discards every change: nothing is applied or saved.
            if (inResult == DialogResult.CANCEL) return;
            var form = m_Device.Form();
            var logic_mode = GetLogicModes();
            var logic_check = true;
            // Converts the radio index back to a flag: index 0 (mouse) gives false, and any other
            // index gives true. Selecting keyboard gives index 1, so logic_check is true.
            if (logic_mode == 0) logic_check = false;
            // The chosen mode is applied to the device's form and also stored in the global
            // settings.
            form.SetLogicMode(logic_check);
            m_Device.Global().LogicFlag = logic_check;
            // Index 0 switches to fullscreen; any other index switches to window mode.
            if (GetWindowModes() == 0)
            {
                m_Device.Graphics().ToFullScreenMode();
            }
            else
            {
                m_Device.Graphics().ToWindowMode();
            }
            // Records the mode the graphics manager reports after the switch, so the saved flag
            // matches the actual display state.
            m_Device.Global().FullScreenFlag = m_Device.Graphics().IsFullScreen();
            m_Device.Global().LineShaderFlag = GetEdgeFlag();
            m_Device.Global().ShadowShaderFlag = GetShadowFlag();
            // A new save manager is made on each confirmed close and writes the whole global
            // settings object, including the flags just set.
            var save = new SaveGlobalManager<GlobalFile>();
            save.Save(m_Device.Global());
        }

        public void SetShadowFlag(bool inFlag)
        {
            m_ShadowBox.SetChecked(inFlag);
        }

        public bool GetShadowFlag()
        {
            return m_ShadowBox.GetCheck();
        }

        public void SetEdgeFlag(bool inFlag)
        {
            m_EdgeBox.SetChecked(inFlag);
        }

        public bool GetEdgeFlag()
        {
            return m_EdgeBox.GetCheck();
        }

        /// <summary>
        /// OKが押された処理
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Closing with OK lets OnDispose apply and save the choices.
            base.Dispose(DialogResult.OK);
        }

        /// <summary>
        /// falseの場合はマウスでtrueの場合はキーボードで
        /// </summary>
        /// <param name="inMode"></param>
        public void SetLogicMode(bool inMode)
        {
            // True selects index 1, the keyboard entry; false selects index 0, the mouse entry.
            if (inMode)
            {
                m_LogicModes.SetSelectIndex(1);
            }
            else
            {
                m_LogicModes.SetSelectIndex(0);
            }
        }

        public int GetWindowModes()
        {
            return m_WindowModes.GetSelectIndex();
        }

        public int GetLogicModes()
        {
            return m_LogicModes.GetSelectIndex();
        }

        /// <summary>
        /// trueはフルスクリーン　falseはウィンドウで
        /// </summary>
        /// <param name="inFullscreen"></param>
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

        /// <summary>
        /// trueはフルスクリーン　falseはウィンドウ
        /// </summary>
        /// <returns></returns>
        public bool GetFullscreen()
        {
            // Same test as GetWindowModes() == 0.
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
        /// Cancelがされたときの処理
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        public void OnCancelClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Closing with CANCEL makes OnDispose return before touching any setting.
            base.Dispose(DialogResult.CANCEL);
        }
    }
}
