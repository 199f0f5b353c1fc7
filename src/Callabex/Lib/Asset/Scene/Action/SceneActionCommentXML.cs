/*
 * Holds a comment action's text; SceneActionXML reads it from Comment elements.
 */
namespace Callabex.Lib.Asset.Scene.Action
{
    /// <summary>
    /// コメントを出すアクションのデータ
    /// </summary>
    public class SceneActionCommentXML : SceneActionChildBaseXML
    {
        public string Comment;
    }
}
