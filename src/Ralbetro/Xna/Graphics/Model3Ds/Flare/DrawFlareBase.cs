using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds.Flare
{
    /// <summary>
    /// レンズフレア (代役): 光の向きを持ち、描かない
    /// </summary>
    public abstract class DrawFlareBase : MyGameComponent
    {
        /// <summary>
        /// Defaults to straight down until SetLightDirection is called.
        /// </summary>
        protected Vector3 m_LightDirection = Vector3.Down;

        public void SetLightDirection(Vector3 inDirection)
        {
            m_LightDirection = inDirection;
        }

        public override void Draw(GraphicsManager inGraphics)
        {
        }
    }
}
