namespace Callabex.Lib.Asset.Scene.Action
{
    /// <summary>
    /// アクションの種類ごとのデータの基底
    /// </summary>
    public abstract class SceneActionChildBaseXML
    {
    }
}
