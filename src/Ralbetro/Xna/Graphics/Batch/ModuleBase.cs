using System;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// 描画の1工程。バッチが足された順に毎フレーム呼ぶ
    /// </summary>
    public abstract class ModuleBase
    {
        /// <param name="inBatch">このフレームの描画物を持つバッチ</param>
        public abstract void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime);
    }
}
