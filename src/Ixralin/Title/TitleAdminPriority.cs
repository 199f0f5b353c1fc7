namespace Ixralin.Title
{
    /// <summary>
    /// タイトルアドミンレイヤ
    /// </summary>
    public enum TitleAdminPriority
    {
        /// <summary>
        /// Layer order for the title screen: play runs at 0, draw at 1.
        /// </summary>
        TITLE_PlAY = 0,
        TITLE_DRAW = 1,    // タイトルの管理どろー
    }
}
