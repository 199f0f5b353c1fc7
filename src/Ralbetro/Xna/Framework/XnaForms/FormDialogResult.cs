/*
 * The result handed to a form's dispose observers; a form reports OK unless it is set otherwise.
 */
namespace Ralbetro.Xna.Framework.XnaForms
{
    /// <summary>
    /// フォームを閉じたときの結果（破棄イベントに渡す）
    /// </summary>
    public enum FormDialogResult
    {
        OK,
        CANCEL,
    }
}
