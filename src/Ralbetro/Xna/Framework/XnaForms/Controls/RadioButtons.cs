/*
 * A group of radio items with one selected. Each RadioItem keeps its index and a link to the
 * group, forwards its left click to OnItemClick, and draws its check mark by comparing its index
 * with the group's selection. The group raises its select-change events only when a click picks a
 * different item.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 一つだけ選べる項目の集まり。項目のクリックで選び、選択が変われば選択変更イベントを呼ぶ
    /// </summary>
    public class RadioButtons : GroupControl
    {
        private static readonly Vector2 ITEM_SIZE = new Vector2(190, 24);
        /// <summary>
        /// Starts at 0, so the first item shows as selected before any click.
        /// </summary>
        private int m_SelectIndex;

        public RadioButtons(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            SetHasEdge(false);
            SetHasRect(false);
        }

        /// <summary>
        /// 項目を足す (位置はこのコントロールから)。番号は足した順に0から
        /// </summary>
        public void AddString(string inText, Vector2 inPos)
        {
            // The index is the child count before adding, so it matches add order only while
            // AddString is the one way children are added.
            RadioItem item = new RadioItem(m_Graphics, this, GetControls().Count);
            item.SetText(inText);
            item.SetPos(inPos);
            item.SetSize(ITEM_SIZE);
            AddControl(item);
        }

        public int GetSelectIndex()
        {
            return m_SelectIndex;
        }

        public void SetSelectIndex(int inIndex)
        {
            // Sets the selection without raising select-change events or checking the range.
            m_SelectIndex = inIndex;
        }

        private void OnItemClick(int inIndex, ControlEvent inEvent)
        {
            // Clicking the item that is already selected changes nothing and raises no event.
            if (m_SelectIndex == inIndex)
            {
                return;
            }
            m_SelectIndex = inIndex;
            // Listeners receive the group, not the clicked item, along with the click's event.
            GetSelectChangeEvents().Event(this, inEvent);
        }

        /// <summary>
        /// 項目一つ
        /// </summary>
        private class RadioItem : Control
        {
            private RadioButtons m_Owner;
            private int m_Index;

            public RadioItem(GraphicsManager inGraphics, RadioButtons inOwner, int inIndex)
                : base(inGraphics)
            {
                m_Owner = inOwner;
                m_Index = inIndex;
                GetLeftClickEvents().Add(OnClick);
            }

            private void OnClick(Control inControl, ControlEvent inEvent)
            {
                m_Owner.OnItemClick(m_Index, inEvent);
            }

            protected override void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
            {
                CheckBox.DrawMark(outDraws, inPos, m_Owner.GetSelectIndex() == m_Index);
                base.DrawSelf(outDraws, inPos);
            }

            protected override Vector2 GetTextPos(Vector2 inPos, Vector2 inTextSize)
            {
                return CheckBox.GetMarkTextPos(inPos);
            }
        }
    }
}
