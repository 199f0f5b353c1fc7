/*
 * Numbers two title priorities, with TITLE_PlAY as 0 and TITLE_DRAW as 1.
 */
namespace Callabex.Title
{
    public enum TitleAdminPriority : int
    {
        TITLE_PlAY,
        TITLE_DRAW,
    }
}
