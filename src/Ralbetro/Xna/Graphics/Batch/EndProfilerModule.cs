/*
 * Batch step that closes the most recently opened profiler section and stores its time. Reaching
 * it with no section open makes the stack pop throw.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// 最後に始めたプロファイラの区間を終える
    /// </summary>
    public class EndProfilerModule : ModuleBase
    {
        private DrawProfilerString m_Profiler;

        public EndProfilerModule(DrawProfilerString inProfiler)
        {
            m_Profiler = inProfiler;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            m_Profiler.End();
        }
    }
}
