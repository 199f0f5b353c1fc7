/*
 * Batch step that updates, then draws, each item of a 3D component sequence given at construction,
 * ignoring the batch argument.
 */
using System;
using System.Collections.Generic;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// バッチの3D描画物の一覧を更新して描く (3Dは代役なので何も映らない)
    /// </summary>
    public class Module3D : ModuleBase
    {
        private IEnumerable<MyGameComponent> m_Draws;

        /// <param name="inDraws">バッチが毎フレーム中身を入れ替える一覧</param>
        public Module3D(IEnumerable<MyGameComponent> inDraws)
        {
            // Only the reference is kept, and the sequence is enumerated afresh on every Action.
            // Items added later are therefore seen, but changing it during Action throws for a
            // List.
            m_Draws = inDraws;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
            foreach (MyGameComponent draw in m_Draws)
            {
                draw.Update(inGraphics, inTime);
                draw.Draw(inGraphics);
            }
        }
    }
}
