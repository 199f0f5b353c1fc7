using Ralbetro.Xna.Graphics.Batch;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// バッチのエフェクトで描く静的モデル (代役)
    /// </summary>
    public class CustomStaticModel : DrawStaticModel
    {
        /// <summary>
        /// The batch is only stored here.
        /// </summary>
        private GraphicsBatchBase m_Batch;

        /// <summary>
        /// The model name alone decides between the full-sphere and ground-cap meshes in
        /// StaticModel.
        /// </summary>
        public CustomStaticModel(GraphicsManager inGraphics, string inModelName)
            : base(inGraphics, inModelName)
        {
        }

        /// <summary>
        /// 描くときのエフェクトを持つバッチ
        /// </summary>
        public void SetGraphicsBatch(GraphicsBatchBase inBatch)
        {
            m_Batch = inBatch;
        }
    }
}
