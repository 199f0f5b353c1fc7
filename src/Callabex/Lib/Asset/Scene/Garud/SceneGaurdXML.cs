namespace Callabex.Lib.Asset.Scene.Garud
{
    /// <summary>
    /// シーンのガード一つ
    /// </summary>
    public class SceneGaurdXML
    {
        public SceneGaurdType GaurdType;

        public SceneGaurdType GetGaurdType()
        {
            return GaurdType;
        }
    }
}
