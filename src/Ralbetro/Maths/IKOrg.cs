/*
 * Math helper that flattens a direction onto the plane given by a surface normal.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Maths
{
    /// <summary>
    /// 球面上の向きの計算
    /// </summary>
    public static class IKOrg
    {
        /// <summary>
        /// 方向から法線（上方向）の成分を除いた単位ベクトル（地面に沿った向き）。除くと何も残らなければ0
        /// </summary>
        /// <param name="inTrans">位置</param>
        /// <param name="inDir">方向</param>
        /// <param name="inNormal">地面の法線</param>
        public static Vector3 CalcDelGravity(Vector3 inTrans, Vector3 inDir, Vector3 inNormal)
        {
            Vector3 normal = Vector3.Normalize(inNormal);
            // Subtracts the part of inDir along the unit normal. For example, direction (1,1,0)
            // with normal (0,2,0) becomes (1,0,0).
            Vector3 along = inDir - Vector3.Dot(inDir, normal) * normal;
            // A direction parallel to the normal leaves almost nothing to normalize, so zero is
            // returned below this squared length.
            if (along.LengthSquared() < 1e-12f)
            {
                return Vector3.Zero;
            }
            return Vector3.Normalize(along);
        }
    }
}
