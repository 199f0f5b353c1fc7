/*
 * A ControlEvent with one extra string; the constructor copies the form, time and input managers
 * from an existing event.
 */
namespace Ralbetro.Xna.Framework.XnaForms.Event
{
    /// <summary>
    /// 文字列を伴うイベント (入力された1行など)
    /// </summary>
    public class StringEvent : ControlEvent
    {
        private string m_String;

        public StringEvent(ControlEvent inEvent, string inString)
            : base(inEvent.Form(), inEvent.GetTime(), inEvent.Keyboard(), inEvent.Joy())
        {
            m_String = inString;
        }

        public string GetString()
        {
            return m_String;
        }
    }
}
