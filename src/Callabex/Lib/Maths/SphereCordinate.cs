/*
 * Converts a position to latitude and longitude in radians on a sphere defined by a center, a
 * north point and a zero-longitude point. Latitude is the arcsine of the unit direction's dot
 * product with the north axis. Longitude projects the zero point and the position onto the equator
 * plane and takes the signed angle between them about the north axis.
 */
using System;
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Maths
{
    /// <summary>
    /// 球の中心・北極点・グリニッジ点から緯度と経度（ラジアン）を求める
    /// </summary>
    public class SphereCordinate
    {
        private Vector3 m_Center = Vector3.Zero;
        private Vector3 m_North = Vector3.Up;
        private Vector3 m_Greenwich = Vector3.Backward;

        public void SetCenter(Vector3 inCenter)
        {
            m_Center = inCenter;
        }

        public void SetNorth(Vector3 inNorth)
        {
            m_North = inNorth;
        }

        public void SetGreenwich(Vector3 inGreenwich)
        {
            m_Greenwich = inGreenwich;
        }

        /// <summary>
        /// 緯度 -π/2～π/2、北が正
        /// </summary>
        public float Latitude(Vector3 inTrans)
        {
            float dot = Vector3.Dot(Vector3.Normalize(inTrans - m_Center), NorthAxis());
            return (float)Math.Asin(MathHelper.Clamp(dot, -1f, 1f));
        }

        /// <summary>
        /// 経度 -π～π、グリニッジが0で東（北から見て反時計回り）が正
        /// </summary>
        public float Longtitude(Vector3 inTrans)
        {
            Vector3 axis = NorthAxis();
            Vector3 green = OnEquator(m_Greenwich - m_Center, axis);
            Vector3 dir = OnEquator(inTrans - m_Center, axis);
            // With the defaults, (1,0,0) gives atan2(1, 0), which is π/2.
            return (float)Math.Atan2(Vector3.Dot(Vector3.Cross(green, dir), axis), Vector3.Dot(green, dir));
        }

        private Vector3 NorthAxis()
        {
            return Vector3.Normalize(m_North - m_Center);
        }

        private static Vector3 OnEquator(Vector3 inDir, Vector3 inAxis)
        {
            return inDir - Vector3.Dot(inDir, inAxis) * inAxis;
        }
    }
}
