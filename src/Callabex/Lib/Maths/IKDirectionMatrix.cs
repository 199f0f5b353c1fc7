/*
 * Builds a world matrix for an object that stands on a sphere and faces a target direction, from
 * stored scale, position and direction. Create takes up from the center toward the position and
 * flattens the target direction onto the plane at right angles to up. It also caches the pure
 * rotation for GetRollMatrix. Position and direction must be set before Create for the result to
 * use them.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Maths
{
    /// <summary>
    /// 球面に立ち、目標方向を向く物体の行列。上方向は球の中心から離れる向き、前方向は目標方向を接平面へ落としたもの
    /// </summary>
    public class IKDirectionMatrix
    {
        private Vector3 m_Scale = Vector3.One;
        private Vector3 m_Trans = Vector3.Zero;
        private Vector3 m_PurposeDir = Vector3.Forward;
        private Matrix m_Roll = Matrix.Identity;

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

        public void SetPurposeDir(Vector3 inDir)
        {
            m_PurposeDir = inDir;
        }

        public Vector3 GetPurposeDir()
        {
            return m_PurposeDir;
        }

        /// <summary>
        /// 最後に Create した時の回転だけの行列
        /// </summary>
        public Matrix GetRollMatrix()
        {
            return m_Roll;
        }

        /// <summary>
        /// 拡大→回転（Forward が目標方向、Up が中心から離れる向き）→移動
        /// </summary>
        /// <param name="inCenter">立っている球の中心</param>
        public Matrix Create(Vector3 inCenter)
        {
            Vector3 up = IKRadianMatrix.CalcUp(m_Trans, inCenter);
            // Removes the up component; for example, up (0,1,0) and target (1,1,0) give front
            // (1,0,0).
            Vector3 front = m_PurposeDir - Vector3.Dot(m_PurposeDir, up) * up;
            // 目標方向が上下と重なるときは上方向に垂直な任意の向き
            if (front.LengthSquared() < 1e-12f)
            {
                // Crossing with Right, or with Forward when up lies near the X axis, keeps the
                // product from vanishing.
                front = Vector3.Cross(up, System.Math.Abs(up.X) < 0.9f ? Vector3.Right : Vector3.Forward);
            }
            m_Roll = Matrix.CreateWorld(Vector3.Zero, Vector3.Normalize(front), up);
            return Matrix.CreateScale(m_Scale) * m_Roll * Matrix.CreateTranslation(m_Trans);
        }
    }
}
