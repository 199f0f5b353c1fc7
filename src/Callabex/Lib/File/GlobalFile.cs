namespace Callabex.Lib.File
{
    /// <summary>
    /// 全体の設定（SaveGlobalManagerでXML保存）。初回は下の既定値
    /// </summary>
    public class GlobalFile
    {
        /// <summary>
        /// フルスクリーンか
        /// </summary>
        public bool FullScreenFlag = false;
        /// <summary>
        /// キーボード操作か（falseならジョイスティック）
        /// </summary>
        public bool KeyboardFlag = true;
        /// <summary>
        /// 輪郭線を描くか
        /// </summary>
        public bool LineShaderFlag = true;
        /// <summary>
        /// 影を描くか
        /// </summary>
        public bool ShadowShaderFlag = true;
    }
}
