/*
 * Options dialog made of two radio groups (keyboard or joystick input, fullscreen or window), two
 * check boxes (edge and shadow shading) and OK and Cancel buttons. The constructor lays out the
 * controls, then fills them from the device's global settings and the current graphics state. On
 * close, OnDispose returns at once for CANCEL; otherwise it sets the input flag, switches the
 * display mode, copies the check boxes into the global settings and saves them to file.
 */
using Callabex.Lib.File;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.IO;
using Ralbetro.Xna.Asset;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Designe;
namespace Callabex
{
    /// <summary>
    /// オプションフォームベース
    /// </summary>
    public class OptionFormBase : Form
    {
        /// <summary>
        /// フォームポジション
        /// </summary>
        private static readonly Vector2 MOUSE_POS = new Vector2(0,0);
        /// <summary>
        /// Controls sit in two columns at x 0 and 200, in rows at y 0, 50 and 100, with the buttons
        /// at y 270, inside the 400 by 300 window.
        /// </summary>
        private static readonly Vector2 KEYBOARD_POS = new Vector2(200,0);
        private static readonly Vector2 WINDOW_MODE_POS = new Vector2(0,50);
        private static readonly Vector2 FULL_MODE_POS = new Vector2(200,50);
        private static readonly Vector2 EDGE_POS = new Vector2(0,100);
        private static readonly Vector2 SHADOW_POS = new Vector2(200,100);
        private static readonly Vector2 OK_POS = new Vector2(0,270);
        private static readonly Vector2 CANCEL_POS = new Vector2(200,270);
        /// <summary>
        /// ウィンドウサイズ
        /// </summary>
        private static Vector2 WINDOW_SIZE = new Vector2(400,300);
        private RadioButtons m_InterfaceModes;
        private RadioButtons m_WindowModes;
        private CheckBox m_EdgeBox;
        private CheckBox m_ShadowBox;
        private IOptionDevice m_Device;
        /// <summary>
        /// オプション機能全て使う
        /// </summary>
        public OptionFormBase(IOptionDevice inDevice)
            :base(inDevice.Graphics())
        {
            // インターフェースモード
            m_InterfaceModes = new RadioButtons(inDevice.Graphics());
            // Index 0 is the keyboard label and index 1 the joystick label; the saved flag reads
            // index 0 as keyboard.
            m_InterfaceModes.AddString("キーボード", MOUSE_POS);
            m_InterfaceModes.AddString("ジョイスティック", KEYBOARD_POS);
            AddControl(m_InterfaceModes);
            // 表示モード
            m_WindowModes = new RadioButtons(inDevice.Graphics());
            // Index 0 is fullscreen and index 1 is window; SetFullscreen, GetFullscreen and
            // OnDispose all depend on this order.
            m_WindowModes.AddString("フルスクリーン", WINDOW_MODE_POS);
            m_WindowModes.AddString("ウィンドウ", FULL_MODE_POS);
            AddControl(m_WindowModes);
            // OKボタン
            Button buttonOK = new Button(inDevice.Graphics());
            buttonOK.SetText("OK");
            buttonOK.SetPos(OK_POS);
            // OK only disposes the form; unlike Cancel it sets no CANCEL result, so OnDispose goes
            // on to apply and save the settings.
            buttonOK.GetLeftClickEvents().Add(OnOKClick);
            AddControl(buttonOK);
            // キャンセルボタン
            Button buttonCancel = new Button(inDevice.Graphics());
            buttonCancel.SetText("Cancel");
            buttonCancel.SetPos(CANCEL_POS);
            buttonCancel.GetLeftClickEvents().Add(OnCancelClick);
            AddControl(buttonCancel);
            // エッジ判断
            m_EdgeBox = new CheckBox(inDevice.Graphics());
            m_EdgeBox.SetText("Edge");
            m_EdgeBox.SetPos(EDGE_POS);
            AddControl(m_EdgeBox);
            // シャドウ判断
            m_ShadowBox = new CheckBox(inDevice.Graphics());
            m_ShadowBox.SetText("Shadow");
            m_ShadowBox.SetPos(SHADOW_POS);
            AddControl(m_ShadowBox);
            // サイズ
            SetSize(WINDOW_SIZE);

            // Stored before the dispose handler is registered, because OnDispose reads and saves
            // through this device.
            m_Device = inDevice;

            // The controls start from the saved global flags, except the display mode, which is
            // taken from the graphics device's current state.
            SetIsKeyboard(inDevice.Global().KeyboardFlag);
            SetFullscreen(inDevice.Graphics().IsFullScreen());
            SetEdgeFlag(inDevice.Global().LineShaderFlag);
            SetShadowFlag(inDevice.Global().ShadowShaderFlag);

            AddDisposeEvent(OnDispose);
        }
        /// <summary>
        /// 終了した時の処理
        /// </summary>
        protected virtual void OnDispose(Form inDispose, FormDialogResult inResult)
        {
            if (inResult == FormDialogResult.CANCEL) { return; }
            // インターフェース
            bool isKeyboard = GetInterfaceModes() == 0;
            m_Device.Global().KeyboardFlag = isKeyboard;
            // ウィンドウサイズ
            if (GetWindowModes() == 0)
            {
                m_Device.Graphics().ToFullScreenMode();
            }
            else
            {
                m_Device.Graphics().ToWindowMode();
            }
            // ファイルに保存
            m_Device.Global().FullScreenFlag = m_Device.Graphics().IsFullScreen();
            m_Device.Global().LineShaderFlag = GetEdgeFlag();
            m_Device.Global().ShadowShaderFlag = GetShadowFlag();
            // A new saver writes the whole global settings object, including the keyboard and
            // fullscreen flags set above.
            SaveGlobalManager<GlobalFile> saver = new SaveGlobalManager<GlobalFile>();
            saver.Save(m_Device.Global());
        }
        public void SetShadowFlag(bool inFlag){m_ShadowBox.SetChecked(inFlag);}
        public bool GetShadowFlag() { return m_ShadowBox.GetCheck(); }
        public void SetEdgeFlag(bool inFlag){m_EdgeBox.SetChecked(inFlag);}
        public bool GetEdgeFlag() { return m_EdgeBox.GetCheck(); }
        /// <summary>
        /// OKボタンを押したとき
        /// </summary>
        private void OnOKClick(Control inControl, ControlEvent inEvent)
        {
            Dispose();
        }
        /// <summary>
        /// 入力状態にセット
        /// </summary>
        public void SetIsKeyboard(bool isKeyboard)
        {
            if (isKeyboard)
            {
                m_InterfaceModes.SetSelectIndex(0);
            }
            else
            {
                m_InterfaceModes.SetSelectIndex(1);
            }
        }
        /// <summary>
        /// 表示モードを取得する
        /// </summary>
        public int GetWindowModes() 
        {
            return m_WindowModes.GetSelectIndex();
        }
        /// <summary>
        /// 入力状態を取得する
        /// </summary>
        public int GetInterfaceModes()
        {
            return m_InterfaceModes.GetSelectIndex();
        }
        /// <summary>
		/// フルスクリーン状態にセットする
		/// </summary>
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
        /// フルスクリーン状態かどうか取得する
        /// </summary>
        public bool GetFullscreen()
        {
            // Any index other than 0 counts as windowed.
            if (m_WindowModes.GetSelectIndex() == 0) { return true; }
            return false;
        }
        /// <summary>
        /// キャンセルしたとき
        /// </summary>
        public void OnCancelClick(Control inControl, ControlEvent inEvent)
        {
            // The result is set before Dispose so that OnDispose sees CANCEL and skips saving.
            SetDisposeEvent(FormDialogResult.CANCEL);
            Dispose();
        }
    }
}
