/*
 * Holds the drawing step for the sky box. Its Action body is empty, so running it in a module list
 * draws nothing.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;

namespace Callabex.Lib.Shadow.Modules
{
    /// <summary>
    /// スカイボックスを描く工程 (代役: シェーダーが無いので何も描かない)
    /// </summary>
    public class SkyBoxModule : ModuleBase
    {
        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
