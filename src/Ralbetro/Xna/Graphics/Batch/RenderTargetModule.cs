/*
 * Batch step that sends later drawing to a render target, or back to the back buffer when the
 * target is null, by setting it on the device.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// 描き先を変える (null ならバックバッファ)
    /// </summary>
    public class RenderTargetModule : ModuleBase
    {
        private RenderTarget2D m_Target;

        public RenderTargetModule(RenderTarget2D inTarget)
        {
            m_Target = inTarget;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            inGraphics.Device().SetRenderTarget(m_Target);
        }
    }
}
