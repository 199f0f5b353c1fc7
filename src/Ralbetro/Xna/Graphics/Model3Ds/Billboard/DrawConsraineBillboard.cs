namespace Ralbetro.Xna.Graphics.Model3Ds.Billboard
{
    /// <summary>
    /// 縦軸を固定したビルボード (代役)。板の頂点は共有し、ワールド行列は各自が持つ
    /// </summary>
    public class DrawConsraineBillboard : DrawBillboardBase
    {
        /// <summary>
        /// All state lives in the base class, so many instances can share one vertex buffer.
        /// </summary>
        public DrawConsraineBillboard(DrawVertexBuffer3D inVertex)
            : base(inVertex)
        {
        }
    }
}
