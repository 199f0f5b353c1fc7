/*
 * Title-screen task at the TITLE_PlAY priority that hands each frame's time to the form manager it
 * was given.
 */
using System;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Designe.Task;

namespace Callabex.Title.Task
{
	/// <summary>
	/// タイトルアクション
	/// </summary>
	public class TitleAction : TitleTaskObject
	{
		private FormManager m_FormManager;

		public TitleAction(FormManager inFormManager)
			: base((int)TitleAdminPriority.TITLE_PlAY)
		{
			m_FormManager = inFormManager;
		}
		public override void Action(TimeSpan inTimeSpan, TitleDevice inLap)
		{
			m_FormManager.Action(inTimeSpan);
		}
	}
}
