/*
 * Builds a world matrix for a board standing on a sphere. Its up axis points away from the sphere
 * centre, and the board turns about that axis to face the camera eye.
 */
using System;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds.Billboard
{
    /// <summary>
    /// 球面に立つビルボードの行列: 上は球の中心から離れる向き、板の表(+Z)は上軸まわりにカメラの目へ向ける
    /// </summary>
    public class BillboardSphereMatrix
    {
        private Vector3 m_Trans = Vector3.Zero;
        private Vector3 m_Scale = Vector3.One;

        public void SetTrans(Vector3 inTrans)
        {
            m_Trans = inTrans;
        }

        public void SetScale(Vector3 inScale)
        {
            m_Scale = inScale;
        }

        /// <summary>
        /// 拡大→回転→移動
        /// </summary>
        /// <param name="inCenter">立っている球の中心</param>
        /// <param name="inView">向くカメラ</param>
        public Matrix Create(Vector3 inCenter, ICameraView inView)
        {
            Vector3 up = m_Trans - inCenter;
            up = up.LengthSquared() < 1e-12f ? Vector3.Up : Vector3.Normalize(up);
            Vector3 toEye = inView.GetEye() - m_Trans;
            // Removes the part of the eye direction that lies along up. With the centre at the
            // origin, the board at (0,10,0) and the eye at (5,10,0), back is (5,0,0), so the board
            // faces +X.
            Vector3 back = toEye - Vector3.Dot(toEye, up) * up;
            // 目が真上・真下のときは上に垂直な任意の向き
            if (back.LengthSquared() < 1e-12f)
            {
                back = Vector3.Cross(up, Math.Abs(up.X) < 0.9f ? Vector3.Right : Vector3.Forward);
            }
            // CreateWorld takes a forward vector, so negating back makes the board's +Z side point
            // at the eye.
            Matrix roll = Matrix.CreateWorld(Vector3.Zero, -Vector3.Normalize(back), up);
            return Matrix.CreateScale(m_Scale) * roll * Matrix.CreateTranslation(m_Trans);
        }
    }
}
