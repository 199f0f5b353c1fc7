/*
 * Hosts a single LineUp control at the top-left of a child form titled "Menu". AddLineUp forwards
 * each titled form to that LineUp, and CalcSize gives the size a group needs once a fixed margin
 * is added.
 */
using Microsoft.Xna.Framework;

using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Map;

using Ixralin.Lib;
using Ixralin.Game.Map;

namespace Ixralin.Game.Forms.Menu
{
    // メニューフォーム
    public class MenuForm : SystemChildForm
    {
        #region メンバ
        /// <summary>
        /// Width and height that CalcSize adds on top of a group's own rectangle.
        /// </summary>
        private static readonly Vector2 MODIFY_SIZE = new Vector2(20, 20);

        private LineUp m_LineUp;
        #endregion

        #region 制御
        public MenuForm(GraphicsManager inGraphics,
                FormManager inFormManager)
            : base(inGraphics, "Menu")
        {
            m_LineUp = new LineUp(inGraphics, inFormManager);
            m_LineUp.SetPos(new Vector2(0, 0));
            Controls.Add(m_LineUp);
        }

        public void AddLineUp(string inTitle, Form inForm)
        {
            m_LineUp.AddForm(inTitle, inForm);
        }

        // グループのサイズを計算する
        static public Vector2 CalcSize(LineUp inGroup)
        {
            // A group whose rectangle is 200x100 gives a result of 220x120.
            Vector2 normal_size = inGroup.GetRect().GetSize();
            return normal_size + MODIFY_SIZE;
        }
        #endregion
    }
}
