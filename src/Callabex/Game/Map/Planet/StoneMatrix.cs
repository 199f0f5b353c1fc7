/*
 * Produces a tumbling transform for a stone. A random start orientation and a random spin rate for
 * each axis are chosen once, and each Create call advances the rotation by the elapsed time and
 * places it with an IKRadianMatrix.
 */
using System;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Callabex.Game.Map.Planet
{
    public class StoneMatrix
    {
        private const float ADD_STONE = 0.001f;
        private IKRadianMatrix m_Sphere;
        private Vector3 m_Rot;
        private MyRandom m_Random;
        private Vector3 m_RotVec;
        public StoneMatrix() {
            m_Sphere = new IKRadianMatrix();
            m_Random = new MyRandom();
            m_Rot = new Vector3(InitRandom(), InitRandom(), InitRandom());
            // Spin rates are asked for between -0.001 and 0.001 radians per millisecond; at 0.001
            // and a 16 ms frame, an axis turns 0.016 radians.
            m_RotVec = new Vector3(AddRandom(), AddRandom(), AddRandom());
        }
        private float InitRandom() { return m_Random.DoubleArray(-MathHelper.Pi, MathHelper.Pi); }
        private float AddRandom() { return m_Random.DoubleArray(-ADD_STONE,ADD_STONE); }
        public void SetTrans(Vector3 inTrans) 
        { 
            m_Sphere.SetTrans(inTrans);
        }
        public void SetScale(Vector3 inScale) { m_Sphere.SetScale(inScale); }
        public Matrix Create(TimeSpan inTime, Vector3 inCenter)
        {
            m_Rot.X += m_RotVec.X * (float)inTime.TotalMilliseconds;
            m_Rot.Y += m_RotVec.Y * (float)inTime.TotalMilliseconds;
            m_Rot.Z += m_RotVec.Z * (float)inTime.TotalMilliseconds;
            // Yaw uses the Y angle, pitch X and roll Z; the rotation is multiplied first, so it
            // turns the stone about its own origin before the sphere matrix positions it.
            Matrix rot = Matrix.CreateFromYawPitchRoll(m_Rot.Y, m_Rot.X, m_Rot.Z);
            return rot * m_Sphere.Create(inCenter);
        }
    }
}
