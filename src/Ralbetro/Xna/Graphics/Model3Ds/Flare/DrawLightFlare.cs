namespace Ralbetro.Xna.Graphics.Model3Ds.Flare
{
    /// <summary>
    /// 太陽のレンズフレア (代役)
    /// </summary>
    public class DrawLightFlare : DrawFlareBase
    {
        /// <summary>
        /// The direction stays at its Down default until it is set.
        /// </summary>
        public DrawLightFlare(GraphicsManager inGraphics)
        {
        }
    }
}
