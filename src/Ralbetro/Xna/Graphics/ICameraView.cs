/*
 * Abstract camera view: subclasses supply the eye, the look-at point and the up vector, and build
 * the view matrix.
 */
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// カメラの視点
    /// </summary>
    public abstract class ICameraView
    {
        /// <summary>
        /// ビュー行列
        /// </summary>
        public abstract Matrix CreateMatrix();

        public abstract Vector3 GetEye();

        public abstract Vector3 GetAt();

        public abstract Vector3 GetUp();
    }
}
