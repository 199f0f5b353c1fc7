/*
 * Batch step that opens a named profiler section when the batch reaches it. Pair it with a later
 * EndProfilerModule on the same profiler so the section gets a time.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// プロファイラの区間を始める
    /// </summary>
    public class BeginProfilerModule : ModuleBase
    {
        private DrawProfilerString m_Profiler;
        private string m_Name;

        public BeginProfilerModule(DrawProfilerString inProfiler, string inName)
        {
            m_Profiler = inProfiler;
            m_Name = inName;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            m_Profiler.Begin(m_Name);
        }
    }
}
