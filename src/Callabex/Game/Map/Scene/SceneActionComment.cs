/*
 * Scene action that shows a comment and then waits until the scene form reports it is finished.
 * FirstAction adds the comment to the scene group and returns false. WaitAction returns false
 * until OnSceneFormFinish sets the finished flag.
 */
namespace Callabex.Game.Map.Scene
{
	using System;
	using Callabex.Lib.Asset.Scene;
	using Callabex.Lib.Asset.Scene.Action;
	using Arc.Game.Scene.Action;
	using Callabex.Game.Map.Forms.Common.Scene;
	public class SceneActionComment : SceneActionBase
	{
		private string m_Comment;
		private bool m_Finished;
		public SceneActionComment(SceneActionChildBaseXML inXML)
		{
			// The cast throws if the XML is not a SceneActionCommentXML.
			SceneActionCommentXML xml = (SceneActionCommentXML)inXML;
			this.m_Comment = xml.Comment;
			this.m_Finished = false;
		}
		public override bool FirstAction(TimeSpan inTime, SceneDevice inDevice)
		{
			inDevice.SceneGroup().Add(this.m_Comment);
			return false;
		}
		public override SceneActionType GetSceneActionType()
		{
			return SceneActionType.Comment;
		}
		public override void OnSceneFormFinish(SceneFormObject inScene)
		{
			this.m_Finished = true;
			base.OnSceneFormFinish(inScene);
		}
		public override bool WaitAction(TimeSpan inTime, SceneDevice inDevice)
		{
			return this.m_Finished;
		}
	}
}
