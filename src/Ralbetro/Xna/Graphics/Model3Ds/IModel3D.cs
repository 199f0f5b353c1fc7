namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// モデルを持つ3D描画物 (静的モデル、アニメーションモデル)
    /// </summary>
    public abstract class IModel3D : IDraw3D
    {
    }
}
