/*
 * Game task at the GAME_FORM_ACTION priority that runs the device's form manager once per frame.
 * It wraps the run in a "FormAction" profiler section.
 */
using System;
using Ralbetro.Xna.Sound;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib;

namespace Callabex.Game.Map.Task
{
	/// <summary>
	/// マップに登録されているフォームのアクション処理
	/// </summary>
	public class GameFormActionTask : GameTaskObject
	{
		private FormManager m_FormManager;

		public GameFormActionTask(GameDevice inInit)
			: base(inInit, (int)GamePriority.GAME_FORM_ACTION)
		{
			m_FormManager = inInit.Form();
		}
		public override void Action(TimeSpan inTimeSpan, GameDevice inLap)
		{
			Profiler().Begin("FormAction");
			m_FormManager.Action(inTimeSpan);
			Profiler().End();
		}
	}
}
