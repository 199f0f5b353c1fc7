/*
 * Single-line console input. Its keyboard listener acts only while its form's focus is this
 * control, and it edits the line from keys pressed this frame. On Enter it records the line in the
 * history unless empty, clears the line, and raises an input-change event carrying the entered
 * text. Up and Down browse the history. SetLine keeps the stored line and the displayed text in
 * step.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Keyboards;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 1行のコマンド入力。フォーカスがあるときキーを受ける: 文字を足す、Backspaceで消す、
    /// Enterで入力変更イベント(StringEvent)を起こして行を空にする、上下で前に入力した行を呼び出す
    /// </summary>
    public class CommandText : Control
    {
        /// <summary>
        /// Only these symbol keys type characters, and Shift changes letters only.
        /// </summary>
        private static readonly Dictionary<Keys, char> SYMBOLS = new Dictionary<Keys, char>
        {
            { Keys.Space, ' ' }, { Keys.OemPipe, '|' }, { Keys.OemMinus, '-' }, { Keys.Subtract, '-' },
            { Keys.OemSemicolon, ';' }, { Keys.OemPeriod, '.' }, { Keys.Decimal, '.' },
        };
        private string m_Line = "";
        private List<string> m_History = new List<string>();
        /// <summary>
        /// Ranges from 0 to the history count; equal to the count means past the newest entry,
        /// showing an empty line.
        /// </summary>
        private int m_HistoryIndex;

        public CommandText(GraphicsManager inGraphics, string inFont, Vector2 inSize)
            : base(inGraphics, inFont)
        {
            SetSize(inSize);
            SetFocusOK(true);
            SetHasRect(true);
            SetHasEdge(true);
            GetKeyboardEvents().Add(OnKeyboard);
        }

        /// <summary>
        /// これまでに入力した行 (古い順、空行は除く)
        /// </summary>
        public IReadOnlyList<string> GetHistory()
        {
            return m_History.AsReadOnly();
        }

        private void OnKeyboard(Control inControl, ControlEvent inEvent)
        {
            if (inEvent.Form().GetFocus() != this)
            {
                return;
            }
            KeyboardManager key = inEvent.Keyboard();
            if (key.IsClick(Keys.Enter))
            {
                // The line is captured before clearing, so the event carries the entered text even
                // though the display is already empty.
                string line = m_Line;
                if (line != "")
                {
                    m_History.Add(line);
                }
                // Enter resets browsing to past the newest entry, even after an empty line.
                m_HistoryIndex = m_History.Count;
                SetLine("");
                GetInputChangeEvents().Event(this, new StringEvent(inEvent, line));
                return;
            }
            if (key.IsClick(Keys.Back) && m_Line.Length > 0)
            {
                SetLine(m_Line.Substring(0, m_Line.Length - 1));
            }
            // Up from index 3 with three entries shows entry 2; at 0 it stops.
            if (key.IsClick(Keys.Up) && m_HistoryIndex > 0)
            {
                m_HistoryIndex--;
                SetLine(m_History[m_HistoryIndex]);
            }
            // Down from the last entry steps to the count and clears the line.
            if (key.IsClick(Keys.Down) && m_HistoryIndex < m_History.Count)
            {
                m_HistoryIndex++;
                SetLine(m_HistoryIndex < m_History.Count ? m_History[m_HistoryIndex] : "");
            }
            // Keys clicked in one frame are appended as letters, then digits, then symbols, not in
            // the order they were typed.
            bool shift = key.IsDown(Keys.LeftShift) || key.IsDown(Keys.RightShift);
            string typed = "";
            for (Keys k = Keys.A; k <= Keys.Z; k++)
            {
                if (key.IsClick(k))
                {
                    // Keys.A through Z are contiguous, so k - Keys.A is the letter offset: Keys.C
                    // gives 2, which is 'c', or 'C' with Shift.
                    typed += (char)((shift ? 'A' : 'a') + (k - Keys.A));
                }
            }
            for (int i = 0; i <= 9; i++)
            {
                // Top-row and keypad digits type the same character.
                if (key.IsClick(Keys.D0 + i) || key.IsClick(Keys.NumPad0 + i))
                {
                    typed += (char)('0' + i);
                }
            }
            foreach (KeyValuePair<Keys, char> symbol in SYMBOLS)
            {
                if (key.IsClick(symbol.Key))
                {
                    typed += symbol.Value;
                }
            }
            if (typed != "")
            {
                SetLine(m_Line + typed);
            }
        }

        private void SetLine(string inLine)
        {
            m_Line = inLine;
            SetText(inLine);
        }
    }
}
