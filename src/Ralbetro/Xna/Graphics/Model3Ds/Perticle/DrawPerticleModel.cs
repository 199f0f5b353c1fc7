using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds.Perticle
{
    /// <summary>
    /// パーティクル (代役): 重力を持つだけで、粒は作らず描かない
    /// </summary>
    public class DrawPerticleModel : MyGameComponent
    {
        private string m_Name;
        /// <summary>
        /// Zero until SetGravity is called.
        /// </summary>
        private Vector3 m_Gravity;

        public DrawPerticleModel(GraphicsManager inGraphics, string inName)
        {
            // The name is only stored.
            m_Name = inName;
        }

        /// <summary>
        /// 粒を足す (代役なので何もしない)
        /// </summary>
        public void AddParticle(Vector3 inTrans, Vector3 inVelocity)
        {
        }

        public void SetGravity(Vector3 inGravity)
        {
            m_Gravity = inGravity;
        }

        public override void Draw(GraphicsManager inGraphics)
        {
        }
    }
}
