/*
 * Batch step that updates and draws each 2D item of the given batch, then the profiler text, all
 * inside one sprite Begin and End pair.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// バッチの2D描画物を足した順に更新して描き、最後にプロファイラを描く
    /// </summary>
    public class DrawModule2D : ModuleBase
    {
        private DrawProfilerString m_Profiler;

        public DrawModule2D(DrawProfilerString inProfiler)
        {
            m_Profiler = inProfiler;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            inGraphics.BeginSprite();
            foreach (Draw2DBase draw in inBatch.GetDraw2Ds())
            {
                draw.Update(inGraphics, inTime);
                draw.Draw(inGraphics);
            }
            // The profiler comes last so its text lies above every batch item. It shows only when
            // its display flag is set.
            m_Profiler.Draw(inGraphics);
            inGraphics.EndSprite();
        }
    }
}
