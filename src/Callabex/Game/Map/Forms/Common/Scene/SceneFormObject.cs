/*
 * Holds one timed scene text. OnCreate writes the text in white to a SceneGroup and clears the
 * init flag. Action returns true once the TimeOverChecker built from the maximum time reports that
 * the time is over.
 */
namespace Callabex.Game.Map.Forms.Common.Scene
{
	using System;
	using Microsoft.Xna.Framework;
	using Ralbetro.Xna.Framework.XnaForms;
	using Ralbetro.IO.Time;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Callabex.Game.Forms.Scene;
	using Ralbetro.Xna.Graphics;
	public class SceneFormObject
	{
		private TimeOverChecker m_Checker;
		private TimeSpan m_MaxTime;
		private string m_Text;
		private bool m_IsInit;
		public SceneFormObject(TimeSpan inMaxTime, string inText)
		{
			this.m_Checker = new TimeOverChecker(inMaxTime);
			this.m_MaxTime = inMaxTime;
			this.m_Text = inText;
			this.m_IsInit = true;
		}
		public void OnCreate(SceneGroup inForm)
		{
			inForm.SetString(m_Text, Color.White);
			this.m_IsInit = false;
		}
		/// <summary>
		/// Stays true from construction until OnCreate runs, so it tells whether the text has been
		/// written yet.
		/// </summary>
		public bool IsInit()
		{
			return m_IsInit;
		}
		public bool Action(TimeSpan inTime, SceneGroup inForm)
		{
			if (m_Checker.Action(inTime))
			{
				return true;
			}
			return false;
		}
	}
}
