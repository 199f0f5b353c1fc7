/*
 * A control with a check mark. A left-click listener toggles the flag and forwards the click as a
 * selection-change event. Drawing adds a 16-pixel box, plus an 8-pixel filled mark when checked,
 * then the base drawing with the text moved right of the box.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// チェックボックス: クリックでチェックが反転し、選択変更イベントを呼ぶ
    /// </summary>
    public class CheckBox : Control
    {
        private static readonly Vector2 DEFAULT_SIZE = new Vector2(120, 24);
        private static readonly Vector2 BOX_POS = new Vector2(2, 4);
        private static readonly Vector2 BOX_SIZE = new Vector2(16, 16);
        private static readonly Vector2 MARK_POS = new Vector2(6, 8);
        private static readonly Vector2 MARK_SIZE = new Vector2(8, 8);
        private static readonly Vector2 TEXT_POS = new Vector2(24, 2);
        private bool m_Check;

        public CheckBox(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetSize(DEFAULT_SIZE);
            // The listener is registered in the constructor, so every instance toggles on click.
            GetLeftClickEvents().Add(OnClick);
        }

        public void SetChecked(bool inCheck)
        {
            // Setting the state raises no selection-change event; only clicks do.
            m_Check = inCheck;
        }

        public bool GetCheck()
        {
            return m_Check;
        }

        private void OnClick(Control inControl, ControlEvent inEvent)
        {
            m_Check = !m_Check;
            // The flag flips before listeners run, so GetCheck already returns the new state
            // inside them.
            GetSelectChangeEvents().Event(this, inEvent);
        }

        protected override void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
        {
            DrawMark(outDraws, inPos, m_Check);
            base.DrawSelf(outDraws, inPos);
        }

        /// <summary>
        /// 枠の箱と、チェックなら中の印 (RadioButtonsの項目も使う)
        /// </summary>
        internal static void DrawMark(List<Draw2DBase> outDraws, Vector2 inPos, bool inCheck)
        {
            // The box at (2,4), size 16, and the mark at (6,8), size 8, leave 4 pixels on each
            // side: 6-2=4 and 16-8-4=4, so the mark is centred.
            AddFrame(outDraws, inPos + BOX_POS, BOX_SIZE, Color.White);
            if (inCheck)
            {
                AddRect(outDraws, inPos + MARK_POS, MARK_SIZE, Color.White);
            }
        }

        internal static Vector2 GetMarkTextPos(Vector2 inPos)
        {
            // Text starts 24 pixels in, past the box's right edge at 18.
            return inPos + TEXT_POS;
        }

        protected override Vector2 GetTextPos(Vector2 inPos, Vector2 inTextSize)
        {
            return GetMarkTextPos(inPos);
        }
    }
}
