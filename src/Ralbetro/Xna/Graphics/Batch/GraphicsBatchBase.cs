/*
 * Collects the 2D items for a frame. Action updates and draws them in insertion order inside one
 * sprite Begin and End, then adds a cursor square when a mouse was given. GetDraw2Ds returns the
 * live list, so DrawModule2D walks the same items. Clear empties the list but keeps the mouse.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Mouses;

namespace Ralbetro.Xna.Graphics.Batch
{
    /// <summary>
    /// 1フレーム分の描画物を集め、足した順に描く。マウスを渡したときは最後にカーソルを描く
    /// </summary>
    public class GraphicsBatchBase
    {
        /// <summary>
        /// Cursor edge in pixels: a 10x10 black square with an 8x8 white square inset by one pixel,
        /// leaving a one-pixel black border.
        /// </summary>
        private const int CURSOR_SIZE = 10;
        private List<Draw2DBase> m_Draw2Ds;
        private MouseManager m_Cursor;

        public GraphicsBatchBase()
        {
            m_Draw2Ds = new List<Draw2DBase>();
        }

        public GraphicsBatchBase(MouseManager inCursor)
            : this()
        {
            m_Cursor = inCursor;
        }

        public void Add(Draw2DBase inDraw)
        {
            m_Draw2Ds.Add(inDraw);
        }

        /// <summary>
        /// 足された2D描画物 (足した順)
        /// </summary>
        public List<Draw2DBase> GetDraw2Ds()
        {
            // This returns the list itself, not a copy. Adding to it while Action or DrawModule2D
            // enumerates it throws.
            return m_Draw2Ds;
        }

        public virtual void Clear()
        {
            m_Draw2Ds.Clear();
        }

        /// <summary>
        /// 足した順に更新して描く
        /// </summary>
        public virtual void Action(GraphicsManager inGraphics, TimeSpan inTime)
        {
            inGraphics.BeginSprite();
            foreach (Draw2DBase draw in m_Draw2Ds)
            {
                draw.Update(inGraphics, inTime);
                draw.Draw(inGraphics);
            }
            // A batch made with the parameterless constructor has no mouse and draws no cursor.
            if (m_Cursor != null)
            {
                DrawCursor(inGraphics);
            }
            inGraphics.EndSprite();
        }

        private void DrawCursor(GraphicsManager inGraphics)
        {
            Vector2 pos = m_Cursor.GetPos();
            Texture2D white = inGraphics.GetWhiteTexture();
            // The position is truncated to whole pixels. For example, (12.7, 5.2) puts the black
            // square at (12, 5) and the white one at (13, 6). Black is drawn first so the white
            // lies on top.
            inGraphics.GetSpriteBatch().Draw(white, new Rectangle((int)pos.X, (int)pos.Y, CURSOR_SIZE, CURSOR_SIZE), Color.Black);
            inGraphics.GetSpriteBatch().Draw(white, new Rectangle((int)pos.X + 1, (int)pos.Y + 1, CURSOR_SIZE - 2, CURSOR_SIZE - 2), Color.White);
        }
    }
}
