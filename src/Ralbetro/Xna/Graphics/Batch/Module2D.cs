/*
 * Batch step whose Action is empty, so placing it in a batch changes nothing in the frame.
 */
using System;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// 2Dの仕上げの工程 (代役: シェーダーが無いので何もしない)
    /// </summary>
    public class Module2D : ModuleBase
    {
        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
