/*
 * Moves a point toward a target with a speed that grows each call and is capped, scaled by elapsed
 * time against a 60 fps frame. The point snaps to the target once it is within the distance bound.
 * Velocity is the only state carried between calls, so one instance tracks one point's motion.
 */
using System;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.CameraView
{
    /// <summary>
    /// 点を目標へ加速しながら近づける (カメラの追従)。速さは60fpsの1フレームあたりの距離
    /// </summary>
    public class CameraMoveTarget
    {
        /// <summary>
        /// About 16.67 ms. Elapsed time is divided by it to count frames, so 33.3 ms counts as 2.
        /// </summary>
        private const double FRAME_MILLISECONDS = 1000.0 / 60;
        private float m_Acc;
        /// <summary>
        /// Starts unbounded, so speed grows without limit until SetMaxVelocity is called.
        /// </summary>
        private float m_MaxVelocity = float.MaxValue;
        private float m_DistanceBound;
        private float m_InitVelocity;
        private float m_Velocity;

        /// <summary>
        /// 1フレームごとに増える速さ
        /// </summary>
        public void SetAcc(float inAcc)
        {
            m_Acc = inAcc;
        }

        public void SetMaxVelocity(float inVelocity)
        {
            m_MaxVelocity = inVelocity;
        }

        /// <summary>
        /// この距離以内なら着いたとして目標の位置にし、速さを初速へ戻す
        /// </summary>
        public void SetDistanceBound(float inDistance)
        {
            m_DistanceBound = inDistance;
        }

        public void SetInitVelocity(float inVelocity)
        {
            m_InitVelocity = inVelocity;
            m_Velocity = inVelocity;
        }

        /// <summary>
        /// 今の位置から目標へ進んだ位置 (目標を越えない)
        /// </summary>
        public Vector3 Action(Vector3 inNow, TimeSpan inTime, Vector3 inTarget)
        {
            float distance = Vector3.Distance(inNow, inTarget);
            // Arriving resets the speed, so the next chase starts from the initial speed again.
            // With a bound of 0, this also avoids dividing by a zero distance below.
            if (distance <= m_DistanceBound)
            {
                m_Velocity = m_InitVelocity;
                return inTarget;
            }
            float frames = (float)(inTime.TotalMilliseconds / FRAME_MILLISECONDS);
            m_Velocity = Math.Min(m_Velocity + m_Acc * frames, m_MaxVelocity);
            // The step is capped at the distance, so the point never passes the target. For
            // example, velocity 2, acc 0.5 and 2 frames give velocity 3 and a step of 6, or less
            // if the target is closer.
            float step = Math.Min(m_Velocity * frames, distance);
            return inNow + (inTarget - inNow) / distance * step;
        }
    }
}
