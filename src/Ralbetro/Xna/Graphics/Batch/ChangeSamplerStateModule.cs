/*
 * Batch step that puts one sampler state into a single device sampler slot, chosen by index at
 * construction, and leaves the other slots as they are.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// デバイスのサンプラーステートを1つ変える
    /// </summary>
    public class ChangeSamplerStateModule : ModuleBase
    {
        private SamplerState m_State;
        /// <summary>
        /// Sampler slot number. Slot 0 is the one sampled by the first texture.
        /// </summary>
        private int m_Index;

        public ChangeSamplerStateModule(SamplerState inState, int inIndex)
        {
            m_State = inState;
            m_Index = inIndex;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            inGraphics.Device().SamplerStates[m_Index] = m_State;
        }
    }
}
