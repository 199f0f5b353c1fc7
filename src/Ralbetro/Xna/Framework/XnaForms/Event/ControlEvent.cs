/*
 * Carries what a control event handler needs: the form the event belongs to, the frame's time
 * value, and the keyboard and pad managers to read input from. FormManager builds these each
 * frame, and StringEvent extends one with a string.
 */
using System;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;

namespace Ralbetro.Xna.Framework.XnaForms.Event
{
    /// <summary>
    /// イベントの情報: 起こしたフォーム、このフレームの時間と入力
    /// </summary>
    public class ControlEvent
    {
        private Form m_Form;
        private TimeSpan m_Time;
        private KeyboardManager m_Keyboard;
        private XInputManager m_Joy;

        public ControlEvent(Form inForm, TimeSpan inTime, KeyboardManager inKeyboard, XInputManager inJoy)
        {
            m_Form = inForm;
            m_Time = inTime;
            m_Keyboard = inKeyboard;
            m_Joy = inJoy;
        }

        /// <summary>
        /// イベントを起こしたフォーム
        /// </summary>
        public Form Form()
        {
            return m_Form;
        }

        /// <summary>
        /// このフレームの経過時間
        /// </summary>
        public TimeSpan GetTime()
        {
            return m_Time;
        }

        public KeyboardManager Keyboard()
        {
            return m_Keyboard;
        }

        public XInputManager Joy()
        {
            return m_Joy;
        }
    }
}
