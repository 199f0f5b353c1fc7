/*
 * Builds a triangle list from a vertex array, three vertices per triangle, and a slightly enlarged
 * bounding sphere around all the vertices. It then answers two kinds of query: total area, and the
 * nearest hit along a ray or a segment. Both picking calls go through Nearest, which rejects rays
 * that miss the sphere and keeps the smallest hit distance within a limit. A segment becomes a
 * unit-direction ray whose limit is the segment length.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Maths.Picking
{
    /// <summary>
    /// 三角形リスト（頂点3つで1枚）と光線・線分の当たり判定
    /// </summary>
    public class Triangles
    {
        private List<Triangle> m_Triangles = new List<Triangle>();
        private BoundingSphere m_Sphere;

        public Triangles(Vector3[] inVertexes)
        {
            // Vertices left over after the last full triangle are ignored: 7 vertices give 2
            // triangles, and the vertex at index 6 is dropped.
            for (int i = 0; i + 2 < inVertexes.Length; i += 3)
            {
                m_Triangles.Add(new Triangle(inVertexes[i], inVertexes[i + 1], inVertexes[i + 2]));
            }
            if (inVertexes.Length > 0)
            {
                m_Sphere = BoundingSphere.CreateFromPoints(inVertexes);
                // The small growth (radius 10 becomes 10.011) keeps rays that touch the outermost
                // vertices from failing the sphere test through rounding.
                m_Sphere.Radius = m_Sphere.Radius * 1.001f + 0.001f;
            }
        }

        /// <summary>
        /// 全体の面積
        /// </summary>
        public float Calc()
        {
            float area = 0;
            foreach (Triangle t in m_Triangles)
            {
                area += t.Area();
            }
            return area;
        }

        /// <summary>
        /// 一番近い交点。当たらなければ null
        /// </summary>
        public PickingResult IntersectsRay(Ray inRay)
        {
            return Nearest(inRay, float.MaxValue);
        }

        /// <summary>
        /// 始点に一番近い線分上の交点。当たらなければ null
        /// </summary>
        public PickingResult IntersetsSegment(Vector3 inStart, Vector3 inEnd)
        {
            float length = Vector3.Distance(inStart, inEnd);
            // A zero-length segment has no direction to normalize, so it is treated as a miss.
            if (length == 0f)
            {
                return null;
            }
            // With a unit direction, hit distances come out in segment units, so the length limit
            // drops hits beyond inEnd.
            return Nearest(new Ray(inStart, (inEnd - inStart) / length), length);
        }

        private PickingResult Nearest(Ray inRay, float inMaxLength)
        {
            // 全体を包む球に当たらなければ三角形を調べない
            if (m_Triangles.Count == 0
                || m_Sphere.Contains(inRay.Position) == ContainmentType.Disjoint && inRay.Intersects(m_Sphere) == null)
            {
                return null;
            }
            Triangle hit = null;
            float best = inMaxLength;
            foreach (Triangle tri in m_Triangles)
            {
                float? t = tri.Intersects(inRay);
                // Using <= lets a later triangle at the same distance replace an earlier one, and
                // it keeps a hit lying exactly at the limit, such as a segment's end point.
                if (t.HasValue && t.Value <= best)
                {
                    best = t.Value;
                    hit = tri;
                }
            }
            if (hit == null)
            {
                return null;
            }
            return new PickingResult(hit, inRay.Position + inRay.Direction * best, best);
        }
    }
}
