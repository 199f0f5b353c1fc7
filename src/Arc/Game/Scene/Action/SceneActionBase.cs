/*
 * Scene action base for SceneDevice that makes each subclass report its SceneActionType and gives
 * an empty, overridable hook for when a scene form finishes.
 */
namespace Arc.Game.Scene.Action
{
	using Callabex.Lib.Asset.Scene.Action;
    using Ralbetro.Xna.Framework.Scene;
    using Callabex.Game.Map.Scene;
	using Callabex.Game.Map.Forms.Common.Scene;
	public abstract class SceneActionBase : PlaySceneActionBase<SceneDevice>
	{
		public abstract SceneActionType GetSceneActionType();
		public virtual void OnSceneFormFinish(SceneFormObject inScene)
		{
		}
	}
}
