namespace Callabex.Lib.Asset.Scene.Garud
{
    /// <summary>
    /// シーンガードの種類(SceneObjectが作れるものはまだない)
    /// </summary>
    public enum SceneGaurdType
    {
    }
}
