/*
 * Produces m_RingNum points evenly spaced on a ring around the axis from north to south, centred
 * on their midpoint. One start point is made off the axis with a cross product, then rotated about
 * the axis in equal angle steps.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Planet
{
    public class RingPointCreator
    {
        private int m_RingNum;
        public RingPointCreator(int inRingNum)
        {
            m_RingNum = inRingNum;
        }

        private Vector3 CretePoint(Vector3 inNorth,Vector3 inSouth,float inRadius)
        {
            var center = (inNorth + inSouth) / 2;
            var normal = Vector3.Normalize(inNorth - inSouth);

            //適当にベクトル作って外分ベクトル作って回転
            var cross = Vector3.Cross(normal, Vector3.UnitZ);

            // cross is not normalized, so its length is the sine of the angle between the axis and
            // UnitZ. The point is exactly inRadius from the centre only when the axis is
            // perpendicular to Z.
            return center + cross * inRadius;
        }

        public List<Vector3> Create(Vector3 inNorth,Vector3 inSouth,float inRadius)
        {
            List<Vector3> list = new List<Vector3>();
            // The rotation axis points from north to south, and this direction sets which way the
            // points advance around the ring.
            var normal = Vector3.Normalize(inSouth - inNorth);
            var center = (inNorth + inSouth) / 2;

            // For example, m_RingNum = 4 gives 90 degrees, so the points lie at 0, 90, 180 and 270
            // degrees. With 0 the division gives infinity, but the loop does not run and an empty
            // list is returned.
            var degree = 360.0f / m_RingNum;

            var pos = CretePoint(inNorth,inSouth,inRadius);

            for (int i = 0; i < m_RingNum; i++)
            {
                var rad = MathHelper.ToRadians(degree * i);
                var mat = Matrix.CreateFromAxisAngle(normal,rad);
                // The centre is subtracted before the transform and added back after it, so each
                // point turns about the ring centre rather than the origin.
                list.Add(Vector3.Transform(pos - center, mat) + center);
            }
            return list;

        }
    }
}
