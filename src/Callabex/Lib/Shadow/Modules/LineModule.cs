/*
 * A rendering stage whose Action override is empty, so running it draws nothing and leaves the
 * batch untouched.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;

namespace Callabex.Lib.Shadow.Modules
{
    /// <summary>
    /// モデルの輪郭線を描く工程 (代役: シェーダーが無いので何も描かない)
    /// </summary>
    public class LineModule : ModuleBase
    {
        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
