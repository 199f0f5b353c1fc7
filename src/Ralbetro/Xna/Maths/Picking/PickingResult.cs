/*
 * An immutable record of a picking hit: the triangle struck, the hit point and the hit's distance
 * from the ray start.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Maths.Picking
{
    /// <summary>
    /// 当たった三角形と位置と距離
    /// </summary>
    public class PickingResult
    {
        private Triangle m_Plane;
        private Vector3 m_HitTrans;
        private float m_HitLength;

        public PickingResult(Triangle inPlane, Vector3 inHitTrans, float inHitLength)
        {
            m_Plane = inPlane;
            m_HitTrans = inHitTrans;
            m_HitLength = inHitLength;
        }

        public Triangle GetPlane()
        {
            return m_Plane;
        }

        public Vector3 GetHitTrans()
        {
            return m_HitTrans;
        }

        /// <summary>
        /// 光線（線分）の始点から当たった点までの距離
        /// </summary>
        public float GetHitLength()
        {
            // Triangle.Intersects measures in units of the ray direction's length, so this is a
            // world length only when that direction is unit length, as PickingRayCreator's is.
            return m_HitLength;
        }
    }
}
