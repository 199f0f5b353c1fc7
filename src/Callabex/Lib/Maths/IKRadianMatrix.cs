/*
 * Builds a world matrix for an object standing on a sphere and turned by a Y angle. Create scales,
 * spins about model Y, tilts model Y onto the direction from the center to the position, then
 * translates. Because the spin comes before the tilt, it stays about the object's own up. CalcUp
 * is shared with IKDirectionMatrix.
 */
using System;
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Maths
{
    /// <summary>
    /// 球面に立つ物体の行列。上方向は球の中心から離れる向き、そこに上軸まわりのY回転を加える
    /// </summary>
    public class IKRadianMatrix
    {
        private Vector3 m_Scale = Vector3.One;
        private Vector3 m_Trans = Vector3.Zero;
        private float m_YRotation;

        public float yRotation
        {
            get { return m_YRotation; }
        }

        public void SetTrans(Vector3 inTrans)
        {
            m_Trans = inTrans;
        }

        public Vector3 GetTrans()
        {
            return m_Trans;
        }

        public void SetScale(Vector3 inScale)
        {
            m_Scale = inScale;
        }

        public void SetYRotation(float inRotation)
        {
            m_YRotation = inRotation;
        }

        public float GetYRotation()
        {
            return m_YRotation;
        }

        /// <summary>
        /// 重力の中心に立つ行列
        /// </summary>
        public Matrix Create(IGravity inGravity)
        {
            return Create(inGravity.GetEarthCenter());
        }

        /// <summary>
        /// 拡大→Y回転→モデルのY軸を上方向へ倒す回転→移動
        /// </summary>
        /// <param name="inCenter">立っている球の中心</param>
        public Matrix Create(Vector3 inCenter)
        {
            return Matrix.CreateScale(m_Scale) * Matrix.CreateRotationY(m_YRotation)
                * CreateAlign(CalcUp(m_Trans, inCenter)) * Matrix.CreateTranslation(m_Trans);
        }

        /// <summary>
        /// 中心から位置への単位ベクトル（位置が中心と同じときは Vector3.Up）
        /// </summary>
        internal static Vector3 CalcUp(Vector3 inTrans, Vector3 inCenter)
        {
            Vector3 up = inTrans - inCenter;
            // Guards the zero vector, which Normalize would turn into NaN.
            if (up.LengthSquared() < 1e-12f)
            {
                return Vector3.Up;
            }
            return Vector3.Normalize(up);
        }

        /// <summary>
        /// Vector3.Up を inUp へ最短で回す回転
        /// </summary>
        private static Matrix CreateAlign(Vector3 inUp)
        {
            Vector3 axis = Vector3.Cross(Vector3.Up, inUp);
            // When up is parallel to ±Y the cross product is zero: use identity when it already
            // points up, and a half turn about X when it points down.
            if (axis.LengthSquared() < 1e-12f)
            {
                return inUp.Y > 0 ? Matrix.Identity : Matrix.CreateRotationX(MathHelper.Pi);
            }
            // For unit vectors the angle from Up is acos of inUp.Y, and clamping stops rounding
            // error from giving NaN. For example, inUp (1,0,0) gives axis (0,0,-1) and angle π/2.
            float angle = (float)Math.Acos(MathHelper.Clamp(inUp.Y, -1f, 1f));
            return Matrix.CreateFromAxisAngle(Vector3.Normalize(axis), angle);
        }
    }
}
