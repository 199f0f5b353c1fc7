/*
 * Computes evenly spaced points on a ring around the axis joining two poles, centred at their
 * midpoint. Create gets one start point off the axis from CretePoint and rotates it about the axis
 * once per ring slot.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Planet
{
    public class RingPointCreator
    {
        int m_RingNum;

        public RingPointCreator( int inRingNum )
        {
            m_RingNum = inRingNum;
        }

        /// <summary>
        /// The offset is the cross product of the pole direction with world Z. For poles (0,1,0)
        /// and (0,-1,0) this gives (1,0,0), so the start point is inRadius along X. The cross
        /// product is not normalised, so poles lying along Z give no offset.
        /// </summary>
        private Vector3 CretePoint( Vector3 inNorth, Vector3 inSouth, float inRadius )
        {
            Vector3 midPos = ( inNorth + inSouth ) / 2;
            Vector3 direct = Vector3.Normalize( inNorth - inSouth );
            Vector3 cross = Vector3.Cross( direct, Vector3.UnitZ );
            return midPos + cross * inRadius;
        }

        public List<Vector3> Create( Vector3 inNorth, Vector3 inSouth, float inRadius )
        {
            List<Vector3> poss = new List<Vector3>();

            // This axis points opposite to the one used in CretePoint, which only sets the winding
            // direction of the points and not where they lie.
            Vector3 direct = Vector3.Normalize( inSouth - inNorth );
            Vector3 midPos = ( inNorth + inSouth ) / 2;

            // With m_RingNum 4 the step is 90 degrees, giving four points. With 0 the float
            // division yields infinity, but the loop then runs no times and an empty list is
            // returned.
            float degree = 360.0f / m_RingNum;

            Vector3 pos = CretePoint(inNorth, inSouth, inRadius);
            for( int lap = 0; lap < m_RingNum; lap++ )
            {
                float angle = MathHelper.ToRadians(degree * lap);
                // Rotation is about the pole axis through the midpoint, so the ring is centred on
                // the planet wherever it stands.
                Matrix rot = Matrix.CreateFromAxisAngle(direct, angle);

                poss.Add( Vector3.Transform( pos - midPos, rot ) + midPos );
            }

            return poss;
        }
    }
}
