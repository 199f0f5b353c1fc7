/*
 * System child form titled "Menu" whose content is a single LineUp control at its origin. Forms
 * added through AddLineUp are listed in it under the given title.
 */
namespace Callabex.Game.Forms.Menu
{
	using Microsoft.Xna.Framework;
	using Ralbetro.Xna.Framework.XnaForms;
	using Ralbetro.Xna.Graphics;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Callabex.Game;
	public class MenuForm : SystemChildForm
	{
		private LineUp m_LineUp;
		private static readonly Vector2 MODIFY_SIZE = new Vector2(20f, 20);
		public MenuForm(GraphicsManager inGraphics, FormManager inFormManager) : base(inGraphics, "Menu")
		{
			this.m_LineUp = new LineUp(inGraphics, inFormManager);
			this.m_LineUp.SetPos(new Vector2(0, 0));
			base.AddControl(this.m_LineUp);
		}
		public void AddLineUp(string inTitle, Form inForm)
		{
			this.m_LineUp.AddForm(inTitle, inForm);
		}
		/// <summary>
		/// Adds the fixed 20 by 20 margin in MODIFY_SIZE to the group's rectangle size. For
		/// example, a 100 by 60 LineUp gives 120 by 80.
		/// </summary>
		public static Vector2 CalcSize(LineUp inGroup)
		{
			Vector2 normal_size = inGroup.GetRect().GetSize();
			return normal_size + MODIFY_SIZE;
		}
	}
}
