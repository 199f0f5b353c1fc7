/*
 * Building kinds: SHOP shares Shop's value 1, so ORIJIN is 2.
 */
namespace Callabex.Lib.Asset.Build
{
    /// <summary>
    /// 建物の種類
    /// </summary>
    public enum BuildType
    {
        Normal,
        Shop,
        SHOP = Shop,
        ORIJIN,
    }
}
