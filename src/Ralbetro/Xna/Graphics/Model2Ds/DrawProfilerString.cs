/*
 * Times nested named sections with a running stopwatch and turns them into indented text under an
 * FPS line. A frame goes: ClearString, then Begin and End pairs, then Create to build the text.
 * Update stores the frame time used for FPS, and Draw shows the text only when the display flag is
 * on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Ralbetro.Xna.Graphics.Model2Ds
{
    /// <summary>
    /// 区間(Begin..End)の時間を測り、FPSと共に文字で表示する。表示は表示フラグが立っているときだけ
    /// </summary>
    public class DrawProfilerString : DrawString
    {
        private Stopwatch m_Watch;
        /// <summary>
        /// Sections are kept in the order they began, so the text lists a parent before its
        /// children.
        /// </summary>
        private List<(string Name, int Depth, double Milliseconds)> m_Sections;
        /// <summary>
        /// Open sections, each with its list index and start tick. End pops the top one, so
        /// sections must close in reverse order of opening.
        /// </summary>
        private Stack<(int Index, long Start)> m_Opens;
        private TimeSpan m_FrameTime;
        private bool m_IsDrawDisplay;

        public DrawProfilerString(GraphicsManager inGraphics, string inFontKey)
            : base(inGraphics, inFontKey)
        {
            m_Watch = Stopwatch.StartNew();
            m_Sections = new List<(string Name, int Depth, double Milliseconds)>();
            m_Opens = new Stack<(int Index, long Start)>();
        }

        public void SetIsDrawDisplay(bool inIsDraw)
        {
            m_IsDrawDisplay = inIsDraw;
        }

        public bool GetIsDrawDisplay()
        {
            return m_IsDrawDisplay;
        }

        /// <summary>
        /// 区間の開始。入れ子にできる
        /// </summary>
        public void Begin(string inName)
        {
            m_Opens.Push((m_Sections.Count, m_Watch.ElapsedTicks));
            // Depth is the stack count less one after the push: 0 for an outer section and 1 for
            // one begun inside it. The time stays 0 until End.
            m_Sections.Add((inName, m_Opens.Count - 1, 0));
        }

        /// <summary>
        /// 最後に開始した区間の終了
        /// </summary>
        public void End()
        {
            var open = m_Opens.Pop();
            var section = m_Sections[open.Index];
            // Ticks are converted with Stopwatch.Frequency, so 30,000 ticks at 10,000,000 per
            // second give 3 ms. Tuples are values, so the changed copy must be written back.
            section.Milliseconds = (m_Watch.ElapsedTicks - open.Start) * 1000.0 / Stopwatch.Frequency;
            m_Sections[open.Index] = section;
        }

        /// <summary>
        /// 測った区間を消す
        /// </summary>
        public void ClearString()
        {
            m_Sections.Clear();
            // This also drops sections still open, so an End after it throws on the empty stack.
            m_Opens.Clear();
        }

        /// <summary>
        /// 測った区間とFPSから表示文字列を作る
        /// </summary>
        public void Create()
        {
            StringBuilder text = new StringBuilder();
            double seconds = m_FrameTime.TotalSeconds;
            // FPS is the reciprocal of the last frame time, so 0.02 s shows 50.0. A zero time
            // shows 0 instead of dividing by zero.
            text.AppendFormat("FPS {0:0.0}\n", seconds > 0 ? 1 / seconds : 0);
            foreach (var section in m_Sections)
            {
                // Two spaces per depth level indent nested sections under their parent.
                text.Append(' ', section.Depth * 2);
                text.AppendFormat("{0} {1:0.00}ms\n", section.Name, section.Milliseconds);
            }
            SetText(text.ToString());
        }

        /// <summary>
        /// フレーム時間を覚える (FPS)
        /// </summary>
        public override void Update(GraphicsManager inGraphics, TimeSpan inTime)
        {
            // Update only stores the time. The FPS text changes only when Create runs.
            m_FrameTime = inTime;
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            if (m_IsDrawDisplay)
            {
                base.Draw(inGraphics);
            }
        }
    }
}
