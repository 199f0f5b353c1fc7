using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ralbetro.Xna.Graphics.Model3Ds.Billboard
{
    /// <summary>
    /// ビルボード (代役): 共有の板の頂点をワールド行列で置く。描かない
    /// </summary>
    public abstract class DrawBillboardBase : Model3DBase
    {
        private DrawVertexBuffer3D m_Vertex;

        protected DrawBillboardBase(DrawVertexBuffer3D inVertex)
        {
            m_Vertex = inVertex;
        }

        public override BoundingSphere GetOriginBoundingSphere()
        {
            return m_Vertex.GetOriginBoundingSphere();
        }

        /// <summary>
        /// XY平面で原点中心の1x1の板 (三角形2枚、+Z側が表)。UVはテクスチャ上の矩形(0～1)
        /// </summary>
        public static VertexPositionColorTexture[] CreateVertecies(FloatRectangle inUV)
        {
            Vector2 size = inUV.GetSize();
            float right = inUV.RightTop().X;
            float top = inUV.RightTop().Y;
            float left = right - size.X;
            // Left and bottom are derived from the right-top corner and the size, with V growing
            // downwards. A right-top of (1,0) and a size of (1,1) give left 0 and bottom 1.
            float bottom = top + size.Y;
            VertexPositionColorTexture lt = new VertexPositionColorTexture(new Vector3(-0.5f, 0.5f, 0), Color.White, new Vector2(left, top));
            VertexPositionColorTexture rt = new VertexPositionColorTexture(new Vector3(0.5f, 0.5f, 0), Color.White, new Vector2(right, top));
            VertexPositionColorTexture lb = new VertexPositionColorTexture(new Vector3(-0.5f, -0.5f, 0), Color.White, new Vector2(left, bottom));
            VertexPositionColorTexture rb = new VertexPositionColorTexture(new Vector3(0.5f, -0.5f, 0), Color.White, new Vector2(right, bottom));
            // Both triangles wind clockwise when seen from +Z, which makes that side the front
            // face.
            return new[] { lt, rt, lb, rt, rb, lb };
        }

        /// <summary>
        /// スプライトのテクスチャ全体を貼った板
        /// </summary>
        public static DrawVertexBuffer3D CreateVertexBuffer(GraphicsManager inGraphics, DrawSprite inSprite)
        {
            return new DrawVertexBuffer3D(inGraphics, inSprite.GetTextureFile(), CreateVertecies(FloatRectangle.BasicSprite));
        }
    }
}
