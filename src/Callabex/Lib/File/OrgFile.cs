namespace Callabex.Lib.File
{
    /// <summary>
    /// スロットに保存するゲームデータ（TitleLoadFormが型として使うだけ）
    /// </summary>
    public class OrgFile
    {
    }
}
