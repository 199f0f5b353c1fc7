/*
 * Holds scale, translation and a yaw-roll-pitch rotation, and combines them into a world matrix on
 * each Create call, so any setter takes effect on the next Create.
 */
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// 拡大・回転（ヨー・ロール・ピッチ）・移動から作るワールド行列
    /// </summary>
    public class EzMatrix
    {
        private Vector3 m_Scale = Vector3.One;
        private Vector3 m_Trans = Vector3.Zero;
        private YawRollPitch m_Rotation;

        public void SetScale(Vector3 inScale)
        {
            m_Scale = inScale;
        }

        public void SetScale(float inX, float inY, float inZ)
        {
            m_Scale = new Vector3(inX, inY, inZ);
        }

        public Vector3 GetScale()
        {
            return m_Scale;
        }

        public void SetTrans(Vector3 inTrans)
        {
            m_Trans = inTrans;
        }

        public Vector3 GetTrans()
        {
            return m_Trans;
        }

        public void SetYawRollPitch(YawRollPitch inRotation)
        {
            m_Rotation = inRotation;
        }

        /// <summary>
        /// 拡大→回転→移動の順のワールド行列
        /// </summary>
        public Matrix Create()
        {
            // XNA uses row vectors, so the left factor applies first. With a rotation that leaves
            // points unchanged, scale 2 and translation (1,0,0) take (1,0,0) to (3,0,0).
            return Matrix.CreateScale(m_Scale) * m_Rotation.CreateMatrix() * Matrix.CreateTranslation(m_Trans);
        }
    }
}
