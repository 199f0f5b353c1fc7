/*
 * Two start settings for debug play; WrapConfigXML checks StartTestMapID against the map DB.
 */
namespace Callabex.Lib.Asset.Config
{
    /// <summary>
    /// デバッグ開始用の設定
    /// </summary>
    public class DebugConfigXML
    {
        public int StartLoadSlot;
        public int StartTestMapID;
    }
}
