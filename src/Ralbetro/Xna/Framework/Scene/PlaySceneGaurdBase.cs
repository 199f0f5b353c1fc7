namespace Ralbetro.Xna.Framework.Scene
{
    /// <summary>
    /// シーンの条件
    /// </summary>
    public abstract class PlaySceneGaurdBase<D>
    {
    }
}
