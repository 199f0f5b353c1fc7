/*
 * View defined by an eye position, a look-at point and an up vector, each settable on its own. The
 * view matrix is rebuilt from them on each CreateMatrix call.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.CameraView
{
    /// <summary>
    /// 目・注視点・上方向で決まる視点
    /// </summary>
    public class CameraViewBasic : ICameraView
    {
        /// <summary>
        /// The defaults put the eye one unit along +Z (XNA's Backward) looking at the origin, with
        /// +Y up.
        /// </summary>
        private Vector3 m_Eye = Vector3.Backward;
        private Vector3 m_At = Vector3.Zero;
        private Vector3 m_Up = Vector3.Up;

        public void SetEye(Vector3 inEye)
        {
            m_Eye = inEye;
        }

        public void SetAt(Vector3 inAt)
        {
            m_At = inAt;
        }

        public void SetUp(Vector3 inUp)
        {
            m_Up = inUp;
        }

        public override Vector3 GetEye()
        {
            return m_Eye;
        }

        public override Vector3 GetAt()
        {
            return m_At;
        }

        public override Vector3 GetUp()
        {
            return m_Up;
        }

        public override Matrix CreateMatrix()
        {
            return Matrix.CreateLookAt(m_Eye, m_At, m_Up);
        }
    }
}
