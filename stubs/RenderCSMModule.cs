// Stand-in for outside code: the cascaded shadow map renderer from a sample (WindowsGame3); draws nothing.
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;

namespace WindowsGame3
{
    /// <summary>
    /// 影のマップを使ってモデルを描く工程 (代役)
    /// </summary>
    public class RenderCSMModule : ModuleBase
    {
        public RenderCSMModule(GraphicsDevice inDevice)
        {
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
