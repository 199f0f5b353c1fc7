/*
 * Base for controls that hold children: the constructor turns on the filled rectangle and the edge
 * and turns off focus, and DrawSelf adds an optional title string after what the base control
 * draws. ListView, RadioButtons, LineUp and Form derive from it, and ListView reads the title flag
 * through GetHasTitle.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 子コントロールをまとめるコントロール。初めは矩形と枠を描き、フォーカスは受けない
    /// </summary>
    public class GroupControl : Control
    {
        /// <summary>
        /// タイトルの行の高さ
        /// </summary>
        protected const float TITLE_HEIGHT = 24;
        private bool m_HasTitle;
        private string m_Title = "";

        public GroupControl(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetHasEdge(true);
            SetHasRect(true);
            SetFocusOK(false);
        }

        /// <summary>
        /// 上端にタイトルを描くか
        /// </summary>
        public virtual void SetHasTitle(bool inHasTitle)
        {
            m_HasTitle = inHasTitle;
        }

        protected bool GetHasTitle()
        {
            return m_HasTitle;
        }

        public void SetTitle(string inTitle)
        {
            // Null becomes an empty string, so DrawSelf only has to compare with "".
            m_Title = inTitle ?? "";
        }

        protected override void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
        {
            base.DrawSelf(outDraws, inPos);
            // The title is drawn only when the flag is on and the title is not empty.
            if (m_HasTitle && m_Title != "")
            {
                DrawString title = CreateString(m_Title);
                title.SetPos(inPos + new Vector2(2, 2));
                outDraws.Add(title);
            }
        }
    }
}
