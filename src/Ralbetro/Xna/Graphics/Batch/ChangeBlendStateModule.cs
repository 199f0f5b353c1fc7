/*
 * Batch step that sets the device blend state when reached. The state stays on the device for
 * later steps until something else sets it, including a sprite batch.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// デバイスのブレンドステートを変える
    /// </summary>
    public class ChangeBlendStateModule : ModuleBase
    {
        private BlendState m_State;

        public ChangeBlendStateModule(BlendState inState)
        {
            m_State = inState;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            inGraphics.Device().BlendState = m_State;
        }
    }
}
