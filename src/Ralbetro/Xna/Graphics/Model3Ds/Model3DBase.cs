using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// 3Dモデルの代役の基底: ワールド行列と原点の境界球を持ち、何も描かない
    /// </summary>
    public abstract class Model3DBase : IModel3D
    {
        /// <summary>
        /// Identity by default, so the transformed sphere equals the origin sphere until a matrix
        /// is set.
        /// </summary>
        protected Matrix m_World = Matrix.Identity;

        public override void SetWorldMatrix(Matrix inWorld)
        {
            m_World = inWorld;
        }

        public Matrix GetWorldMatrix()
        {
            return m_World;
        }

        /// <summary>
        /// モデル座標での境界球
        /// </summary>
        public abstract BoundingSphere GetOriginBoundingSphere();

        /// <summary>
        /// ワールド行列をかけた境界球 (半径は一番大きい軸の拡大率倍)
        /// </summary>
        public override BoundingSphere GetTransformedSphere()
        {
            // Radius grows by the largest axis scale, so the sphere always contains the scaled
            // shape.
            return GetOriginBoundingSphere().Transform(m_World);
        }

        /// <summary>
        /// 代役なので描かない
        /// </summary>
        public override void Draw(GraphicsManager inGraphics)
        {
        }
    }
}
