/*
 * A titled system child window that holds one LineUp control placed at (8, 8). Callers register
 * forms through AddLineup, which passes each title and form pair straight to that control.
 */
using System;

using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Forms.Admin {


	public class AdminForm : SystemChildForm {
		private static readonly Vector2 WINDOW_SIZE = new Vector2(160, 160);
		private static readonly Vector2 SYSTEM_POS = new Vector2(8, 8);
		private LineUp m_LineUp;

		public AdminForm(GraphicsManager inGraphics, FormManager inFormManager)
			: base(inGraphics, "Admin") 
		{
			m_LineUp = new LineUp(inGraphics, inFormManager);
			m_LineUp.SetPos(SYSTEM_POS);
			AddControl(m_LineUp);
        }

		public void AddLineup(String inTitle, Form inForm) {
			m_LineUp.AddForm(inTitle, inForm);
		}
	}
}
