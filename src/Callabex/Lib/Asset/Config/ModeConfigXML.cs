/*
 * Per-mode settings; WrapConfigXML keeps a GAME and a TEST copy and picks one by ThisMode.
 */
namespace Callabex.Lib.Asset.Config
{
    /// <summary>
    /// モード一つ分の設定
    /// </summary>
    public class ModeConfigXML
    {
        public bool UseFPS;
        public bool TitleSkip;
        public float BGMVolume;
        public float SEVolume;
        public bool IsProfiler;
    }
}
