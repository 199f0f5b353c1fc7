namespace Ralbetro.Xna.Graphics.Light
{
    /// <summary>
    /// 太陽光 (代役: シェーダーが無いので値を持たない)
    /// </summary>
    public class BasicSunLight
    {
    }
}
