/*
 * Perspective projection from a vertical field of view in radians, an aspect ratio, and near and
 * far distances. The matrix is rebuilt from the stored values on every CreateMatrix call, so
 * SetNear and SetFar take effect at once.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.CameraProj
{
    /// <summary>
    /// 透視投影 (視野角、縦横比、近い面、遠い面)
    /// </summary>
    public class CameraProj3D : ICameraProj
    {
        private float m_FieldOfView;
        private float m_Aspect;
        private float m_Near;
        private float m_Far;

        /// <summary>
        /// 視野角45度、縦横比4:3 (800x600の画面)、近い面1、遠い面200
        /// </summary>
        public CameraProj3D()
            : this(MathHelper.PiOver4, 4f / 3f, 1, 200)
        {
        }

        public CameraProj3D(float inFieldOfView, float inAspect, float inNear, float inFar)
        {
            m_FieldOfView = inFieldOfView;
            m_Aspect = inAspect;
            m_Near = inNear;
            m_Far = inFar;
        }

        public void SetNear(float inNear)
        {
            m_Near = inNear;
        }

        public void SetFar(float inFar)
        {
            m_Far = inFar;
        }

        public override Matrix CreateMatrix()
        {
            // XNA throws unless 0 < field of view < pi and 0 < near < far, so the setters must
            // keep those ranges.
            return Matrix.CreatePerspectiveFieldOfView(m_FieldOfView, m_Aspect, m_Near, m_Far);
        }
    }
}
