/*
 * Runs the form system once per frame, with an optional desktop form at the bottom and a list of
 * windows above it, the last one shown on top. Action drops disposed windows and sends update
 * events to all controls of all forms. It then routes mouse, keyboard and pad input only to the
 * topmost visible undisposed window, or to the desktop if there is none, and drops disposed
 * windows again. Draw collects items bottom to top in the same order. Forms learn their manager
 * through SetManager and close by marking themselves disposed, which the manager polls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;

namespace Ralbetro.Xna.Framework.XnaForms
{
    /// <summary>
    /// フォームの管理: デスクトップのフォームと、その上に重ねるウィンドウ(後に出したものが上)。
    /// 入力は一番上の表示中のウィンドウへ、ウィンドウが無ければデスクトップへ送る
    /// </summary>
    public class FormManager
    {
        private GraphicsManager m_Graphics;
        private MouseManager m_Mouse;
        private KeyboardManager m_Keyboard;
        private XInputManager m_Joy;
        private Form m_Desktop;
        private List<Form> m_Windows = new List<Form>();
        /// <summary>
        /// False by default, so only the mouse drives controls until SetLogicMode(true) is called.
        /// </summary>
        private bool m_LogicMode;

        public FormManager(GraphicsManager inGraphics, MouseManager inMouse, KeyboardManager inKeyboard, XInputManager inJoy)
        {
            m_Graphics = inGraphics;
            m_Mouse = inMouse;
            m_Keyboard = inKeyboard;
            m_Joy = inJoy;
        }

        /// <summary>
        /// キーボードとパッドでも操作するか: Tabでフォーカスを次へ、Enterかパッドの○でフォーカスをクリック
        /// </summary>
        public void SetLogicMode(bool inLogicMode)
        {
            m_LogicMode = inLogicMode;
        }

        /// <summary>
        /// 一番下に敷くフォーム (入力はウィンドウが無いときだけ受ける)
        /// </summary>
        public void ShowDesktopForm(Form inForm)
        {
            inForm.SetManager(this);
            // Replaces any earlier desktop without disposing it.
            m_Desktop = inForm;
        }

        /// <summary>
        /// ウィンドウとして一番上に出す。位置を決めていなければ画面の中央に置く
        /// </summary>
        public virtual void Show(Form inForm)
        {
            inForm.SetManager(this);
            if (inForm.IsPosSet() == false)
            {
                inForm.SetCenter(m_Graphics.GetSize());
            }
            // Removing first means that showing an open window again moves it to the top instead
            // of listing it twice.
            m_Windows.Remove(inForm);
            m_Windows.Add(inForm);
            inForm.SetVisiable(true);
        }

        /// <summary>
        /// デスクトップもウィンドウも全て外す (破棄イベントは呼ばない)
        /// </summary>
        public void ClearForms()
        {
            // Forms are dropped without being disposed, so their dispose observers do not run.
            m_Windows.Clear();
            m_Desktop = null;
        }

        /// <summary>
        /// 表示中のウィンドウがあるか
        /// </summary>
        public bool IsShowWindowed()
        {
            return GetInputWindow() != null;
        }

        private Form GetInputWindow()
        {
            // Scans from the top; hidden or disposed windows are skipped, which lets a lower
            // window take input.
            for (int i = m_Windows.Count - 1; i >= 0; i--)
            {
                if (m_Windows[i].GetVisiable() && m_Windows[i].IsDispose() == false)
                {
                    return m_Windows[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 全フォーム (下から): デスクトップ、ウィンドウを出した順に
        /// </summary>
        public List<Form> GetForms()
        {
            List<Form> forms = new List<Form>();
            if (m_Desktop != null)
            {
                forms.Add(m_Desktop);
            }
            // Returns a new list on each call, so callers can loop over it while windows are shown
            // or disposed.
            forms.AddRange(m_Windows);
            return forms;
        }

        /// <summary>
        /// 1フレームの処理: 全コントロールの更新イベント、入力を受けるフォームへマウス・キーボード・パッドのイベント、
        /// 破棄されたウィンドウを外す
        /// </summary>
        public void Action(TimeSpan inTime)
        {
            // Drops windows disposed since the last frame before they receive updates.
            RemoveDisposed();
            foreach (Form form in GetForms())
            {
                ControlEvent update = CreateEvent(form, inTime);
                // Update events go to every control of every listed form, hidden windows included.
                foreach (Control control in GetAll(form))
                {
                    control.GetUpdateEvents().Event(control, update);
                }
            }
            // Also falls back to the desktop when windows exist but are all hidden or disposed.
            Form input = GetInputWindow() ?? m_Desktop;
            // An update listener may have disposed the form, and a disposed form gets no input.
            if (input != null && input.IsDispose() == false)
            {
                InputAction(input, CreateEvent(input, inTime));
            }
            // Windows disposed by this frame's handlers are dropped before drawing.
            RemoveDisposed();
        }

        private void InputAction(Form inForm, ControlEvent inEvent)
        {
            Control hit = inForm.FindHit(m_Mouse.GetPos());
            foreach (Control control in GetAll(inForm))
            {
                // Each control gets one visual state per frame: default, pressed when it is the
                // hit control under a held left button, or hovered.
                if (control != hit)
                {
                    control.OnDefault();
                }
                else if (m_Mouse.IsLeftDown())
                {
                    control.OnDown();
                }
                else
                {
                    control.OnOver();
                }
                // Leave events fire only on the frame when the mouse moves from inside a visible
                // control to outside it.
                bool isIn = control.GetVisiable() && control.IsInside(m_Mouse.GetPos());
                if (control.IsMouseIn() && isIn == false)
                {
                    control.GetLeaveEvents().Event(control, inEvent);
                }
                control.SetMouseIn(isIn);
            }
            // The left click runs before the right click; because its handler may dispose the
            // form, the right-click branch checks IsDispose.
            if (hit != null && m_Mouse.IsLeftClick())
            {
                Click(inForm, hit, inEvent);
            }
            if (hit != null && m_Mouse.IsRightClick() && inForm.IsDispose() == false)
            {
                hit.GetRightClickEvents().Event(hit, inEvent);
            }
            // Keyboard and pad navigation runs after mouse handling.
            if (m_LogicMode)
            {
                LogicAction(inForm, inEvent);
            }
            // Keyboard and pad events go to every control, not only the focused one, and stop once
            // a handler disposes the form.
            foreach (Control control in GetAll(inForm))
            {
                if (inForm.IsDispose())
                {
                    return;
                }
                control.GetKeyboardEvents().Event(control, inEvent);
                control.GetJoyscickEvents().Event(control, inEvent);
            }
        }

        /// <summary>
        /// クリック: フォーカスを移し、左クリックイベント
        /// </summary>
        private static void Click(Form inForm, Control inControl, ControlEvent inEvent)
        {
            // Focus moves only to focusable controls, but the left-click event fires either way.
            if (inControl.IsFocusOK())
            {
                inForm.SetFocus(inControl);
            }
            inControl.GetLeftClickEvents().Event(inControl, inEvent);
        }

        /// <summary>
        /// Tabでフォーカスを次の表示中のコントロールへ、Enterかパッドの○でフォーカスをクリック
        /// </summary>
        private void LogicAction(Form inForm, ControlEvent inEvent)
        {
            if (m_Keyboard.IsClick(Keys.Tab))
            {
                // Example: with three focusable shown controls and focus on the third, Tab wraps
                // to the first; with no focus, IndexOf gives -1 and Tab picks the first.
                List<Control> focusables = GetAll(inForm).FindAll(c => c.IsFocusOK() && c.IsShown());
                if (focusables.Count > 0)
                {
                    int index = focusables.IndexOf(inForm.GetFocus());
                    inForm.SetFocus(focusables[(index + 1) % focusables.Count]);
                }
            }
            Control focus = inForm.GetFocus();
            // Enter or the circle button on pad 0 clicks the focused control if it is shown.
            if (focus != null && focus.IsShown() && (m_Keyboard.IsClick(Keys.Enter) || m_Joy.IsClick(0, XButton.Circle)))
            {
                Click(inForm, focus, inEvent);
            }
        }

        private static List<Control> GetAll(Form inForm)
        {
            List<Control> all = new List<Control>();
            inForm.CollectAll(all);
            return all;
        }

        private ControlEvent CreateEvent(Form inForm, TimeSpan inTime)
        {
            return new ControlEvent(inForm, inTime, m_Keyboard, m_Joy);
        }

        /// <summary>
        /// 破棄されたウィンドウを外す
        /// </summary>
        private void RemoveDisposed()
        {
            // Only windows are removed; a disposed desktop stays set but is neither drawn nor
            // given input.
            m_Windows.RemoveAll(form => form.IsDispose());
        }

        /// <summary>
        /// このフレームに描くもの (奥から): デスクトップ、ウィンドウを出した順に
        /// </summary>
        public List<Draw2DBase> Draw(MouseManager inMouse, GraphicsManager inGraphics)
        {
            List<Draw2DBase> draws = new List<Draw2DBase>();
            foreach (Form form in GetForms())
            {
                if (form.IsDispose() == false)
                {
                    // Each undisposed form appends its draw items after those of the forms below
                    // it and receives its own focused control.
                    form.Draw(draws, form.GetFocus());
                }
            }
            return draws;
        }

        /// <summary>
        /// ログ用: デスクトップとウィンドウの型名
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder("FormManager Desktop=");
            text.Append(m_Desktop == null ? "null" : m_Desktop.GetType().Name);
            text.Append(" Windows=");
            foreach (Form form in m_Windows)
            {
                // Hidden windows are listed with a (hidden) mark.
                text.Append(form.GetType().Name).Append(form.GetVisiable() ? " " : "(hidden) ");
            }
            return text.ToString();
        }
    }
}
