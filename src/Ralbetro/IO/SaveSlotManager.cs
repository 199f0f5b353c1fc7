namespace Ralbetro.IO
{
    /// <summary>
    /// スロットごとのセーブファイル管理（TitleLoadFormが作るだけ）
    /// </summary>
    public class SaveSlotManager<T>
    {
    }
}
