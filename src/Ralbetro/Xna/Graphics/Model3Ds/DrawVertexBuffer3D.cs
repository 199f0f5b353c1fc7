using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// テクスチャ付き頂点の描画物 (代役): 頂点から境界球を作り、描かない
    /// </summary>
    public class DrawVertexBuffer3D : Model3DBase
    {
        /// <summary>
        /// The texture key is only stored.
        /// </summary>
        private string m_Texture;
        private BoundingSphere m_Sphere;

        public DrawVertexBuffer3D(GraphicsManager inGraphics, string inTexture, VertexPositionColorTexture[] inVertexes)
        {
            m_Texture = inTexture;
            // The sphere is computed once here; the vertex array itself is not kept.
            m_Sphere = BoundingSphere.CreateFromPoints(inVertexes.Select(v => v.Position));
        }

        public override BoundingSphere GetOriginBoundingSphere()
        {
            return m_Sphere;
        }
    }
}
