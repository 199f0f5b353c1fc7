/*
 * Stacks buttons vertically, each one showing a given form as a window through the FormManager,
 * and grows to fit them; edge and rectangle are turned off.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// フォームを出すボタンを縦に並べる。大きさはボタンが収まる大きさ
    /// </summary>
    public class LineUp : GroupControl
    {
        private FormManager m_FormManager;

        public LineUp(GraphicsManager inGraphics, FormManager inFormManager)
            : base(inGraphics)
        {
            m_FormManager = inFormManager;
            SetHasEdge(false);
            SetHasRect(false);
        }

        /// <summary>
        /// タイトルのボタンを下に足す。押すとフォームをウィンドウとして出す
        /// </summary>
        public void AddForm(string inTitle, Form inForm)
        {
            Button button = new Button(m_Graphics);
            button.SetText(inTitle);
            // The current height is the bottom of the last button, so each new one goes directly
            // below it; with 24-high buttons they land at Y 0, 24 and 48.
            button.SetPos(new Vector2(0, GetSize().Y));
            // Every click shows the same Form instance, and FormManager moves it to the top if it
            // is already open.
            button.GetLeftClickEvents().Add((Control inControl, ControlEvent inEvent) => m_FormManager.Show(inForm));
            AddControl(button);
            SetSize(new Vector2(System.Math.Max(GetSize().X, button.GetSize().X), GetSize().Y + button.GetSize().Y));
        }
    }
}
