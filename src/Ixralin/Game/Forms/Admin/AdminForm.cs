/*
 * Builds a small admin window whose only control is a LineUp placed at a fixed offset of 8,8.
 * Titled forms can be appended to that LineUp. After construction and after every append, the
 * window is resized to whatever MenuForm.CalcSize reports for the LineUp, so the window size
 * follows its contents.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ixralin.Game.Forms.Menu;

namespace Ixralin.Game.Forms.Admin
{
    //---------------------------------------------------
    /// <summary>
    /// 管理人用のフォーム
    /// </summary>
    //---------------------------------------------------
    public class AdminForm:SystemChildForm
    {
        private static readonly Vector2 WINDOW_SIZE = new Vector2(160, 160);
        private static readonly Vector2 SYSTEM_POS = new Vector2(8, 8);

        private LineUp m_LineUp;

        /// <summary>
        /// 管理人用フォームのコンストラクタ
        /// </summary>
        public AdminForm(GraphicsManager inGraphics, FormManager inFormManager):
            base(inGraphics, "Admin")
        {
            m_LineUp = new LineUp(inGraphics, inFormManager);
            m_LineUp.SetPos(SYSTEM_POS);
            Controls.Add(m_LineUp);
            SetSize(MenuForm.CalcSize(m_LineUp));
        }

        /// <summary>
        /// LineUpに追加
        /// </summary>
        public void AddLineup(string inTitle, Form inForm)
        {
            m_LineUp.AddForm(inTitle, inForm);
            // The resize has to come after the add, because CalcSize measures the LineUp including
            // the entry just added.
            SetSize(MenuForm.CalcSize(m_LineUp));
        }
    }
}
