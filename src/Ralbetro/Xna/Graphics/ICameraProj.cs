using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// カメラの投影
    /// </summary>
    public abstract class ICameraProj
    {
        /// <summary>
        /// 射影行列
        /// </summary>
        public abstract Matrix CreateMatrix();
    }
}
