/*
 * Contract for objects that react to weather and collision: a transformed bounding sphere, fire,
 * tornado, water and over-object callbacks, a land test, and the picking triangles that MyGravity
 * tests.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;

namespace Callabex.Lib
{
    /// <summary>
    /// 天候や当たり判定を受ける物体
    /// </summary>
    public interface IMaterialBase
    {
        BoundingSphere GetTransformedSphere();
        void OnFire();
        void OnTornade();
        void OnWater();
        void OnOver(IMaterialBase inMaterial);
        /// <summary>
        /// 陸地か（海ならfalse）
        /// </summary>
        bool OverGround();
        /// <summary>
        /// 当たり判定の三角形
        /// </summary>
        Triangles GetPickingTriangles();
    }
}
