// Stand-in for outside code: the cascaded shadow map generator from a sample (DeferredCascadedShadowMaps); draws nothing.
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;

namespace DeferredCascadedShadowMaps
{
    /// <summary>
    /// 影のマップを作る工程 (代役)
    /// </summary>
    public class GenerateCSMModule : ModuleBase
    {
        public GenerateCSMModule(GraphicsDevice inDevice)
        {
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
