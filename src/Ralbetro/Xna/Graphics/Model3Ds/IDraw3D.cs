/*
 * Base for 3D components that are placed by a world matrix and expose a world-space bounding
 * sphere for hit tests.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// 3D描画物: ワールド行列で置かれ、当たり判定用の境界球を持つ
    /// </summary>
    public abstract class IDraw3D : MyGameComponent
    {
        public abstract void SetWorldMatrix(Matrix inWorld);

        /// <summary>
        /// ワールド行列をかけた境界球
        /// </summary>
        public abstract BoundingSphere GetTransformedSphere();
    }
}
