/*
 * One triangle given by three corners, with its normal, its area and a two-sided ray test used for
 * picking.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Maths.Picking
{
    /// <summary>
    /// 三角形一枚
    /// </summary>
    public class Triangle
    {
        private Vector3 m_A;
        private Vector3 m_B;
        private Vector3 m_C;

        public Triangle(Vector3 inA, Vector3 inB, Vector3 inC)
        {
            m_A = inA;
            m_B = inB;
            m_C = inC;
        }

        /// <summary>
        /// 単位法線 (B-A)x(C-A)。XNAの時計回りの表面では面の裏（地面の中）を向く
        /// </summary>
        public Vector3 Normal()
        {
            return Vector3.Normalize(Vector3.Cross(m_B - m_A, m_C - m_A));
        }

        /// <summary>
        /// 面積
        /// </summary>
        public float Area()
        {
            // The area is half the cross product's length. A(0,0,0), B(2,0,0) and C(0,2,0) give
            // (0,0,4), so the area is 2 and the normal is (0,0,1).
            return Vector3.Cross(m_B - m_A, m_C - m_A).Length() / 2;
        }

        /// <summary>
        /// 光線との交差距離（両面、距離0以上）。当たらなければ null
        /// </summary>
        public float? Intersects(Ray inRay)
        {
            // Moller-Trumbore
            Vector3 e1 = m_B - m_A;
            Vector3 e2 = m_C - m_A;
            Vector3 p = Vector3.Cross(inRay.Direction, e2);
            float det = Vector3.Dot(e1, p);
            // A near-zero determinant means the ray runs parallel to the plane. Testing its
            // absolute value accepts hits from either side.
            if (System.Math.Abs(det) < 1e-12f)
            {
                return null;
            }
            float inv = 1f / det;
            Vector3 s = inRay.Position - m_A;
            float u = Vector3.Dot(s, p) * inv;
            // u and v are the barycentric weights of B and C. The hit lies inside the triangle
            // only when both are non-negative and their sum is at most 1.
            if (u < 0f || u > 1f)
            {
                return null;
            }
            Vector3 q = Vector3.Cross(s, e1);
            float v = Vector3.Dot(inRay.Direction, q) * inv;
            if (v < 0f || u + v > 1f)
            {
                return null;
            }
            float t = Vector3.Dot(e2, q) * inv;
            // t is measured in units of the ray direction's length, and a negative t means the
            // triangle lies behind the ray start.
            if (t < 0f)
            {
                return null;
            }
            return t;
        }
    }
}
