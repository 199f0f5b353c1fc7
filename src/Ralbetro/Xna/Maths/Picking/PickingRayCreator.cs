using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Maths.Picking
{
    /// <summary>
    /// 画面上の点から奥へ向かう光線を作る
    /// </summary>
    public class PickingRayCreator
    {
        /// <summary>
        /// 画面座標 inScreen の near 面上の点から far 面上の点へ向かう光線
        /// </summary>
        public Ray Create(Vector2 inScreen, Viewport inViewport, Matrix inView, Matrix inProjection)
        {
            Vector3 near = inViewport.Unproject(new Vector3(inScreen, 0f), inProjection, inView, Matrix.Identity);
            Vector3 far = inViewport.Unproject(new Vector3(inScreen, 1f), inProjection, inView, Matrix.Identity);
            return new Ray(near, Vector3.Normalize(far - near));
        }
    }
}
