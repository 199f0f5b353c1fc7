/*
 * Scene action kinds; Comment is an alias sharing COMMENT's value 0.
 */
namespace Callabex.Lib.Asset.Scene.Action
{
    /// <summary>
    /// シーンアクションの種類
    /// </summary>
    public enum SceneActionType
    {
        COMMENT,
        Comment = COMMENT,
    }
}
