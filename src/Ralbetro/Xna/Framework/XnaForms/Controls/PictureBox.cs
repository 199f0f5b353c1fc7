/*
 * Draws one sprite stretched to the control's size, then whatever the base control draws; it takes
 * no focus.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// スプライトをコントロールの大きさで描く。フォーカスは受けない
    /// </summary>
    public class PictureBox : Control
    {
        private DrawSprite m_Sprite;

        /// <summary>
        /// スプライトを描く。大きさはスプライトの大きさ
        /// </summary>
        public PictureBox(DrawSprite inSprite)
            : base(null)
        {
            m_Sprite = inSprite;
            SetSize(inSprite.GetSize());
            SetFocusOK(false);
        }

        /// <summary>
        /// テクスチャを決めるまでは何も描かない
        /// </summary>
        public PictureBox(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetFocusOK(false);
        }

        public PictureBox(GraphicsManager inGraphics, string inTextureFile)
            : this(inGraphics)
        {
            SetTexture(inTextureFile);
        }

        /// <summary>
        /// アセットキーのテクスチャにする (大きさは変えない)
        /// </summary>
        public void SetTexture(string inTextureFile)
        {
            // Builds a new sprite on each call and drops the earlier one, including any texture
            // rectangle set on it.
            m_Sprite = new DrawSprite(m_Graphics, inTextureFile);
        }

        /// <summary>
        /// スプライトにする (大きさは変えない)
        /// </summary>
        public void SetTexture(DrawSprite inSprite)
        {
            m_Sprite = inSprite;
        }

        /// <summary>
        /// テクスチャの描く部分
        /// </summary>
        public void SetTextureRect(Rectangle inRect)
        {
            // Needs a sprite to exist already: with the graphics-only constructor m_Sprite stays
            // null until SetTexture is called.
            m_Sprite.SetTextureRect(inRect);
        }

        protected override void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
        {
            if (m_Sprite != null)
            {
                // The sprite's position and size are overwritten on every draw, so a sprite given
                // from outside is moved and stretched to fit this control.
                m_Sprite.SetPos(inPos);
                m_Sprite.SetSize(GetSize());
                outDraws.Add(m_Sprite);
            }
            base.DrawSelf(outDraws, inPos);
        }
    }
}
