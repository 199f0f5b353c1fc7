/*
 * Keeps child controls laid out in the order they were added. Every change to mode, spacing, title
 * or items re-runs Arrange, which walks the children and places each one after the previous one.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// 項目を足した順に、間隔を空けて縦か横に並べる。タイトルがあればその下から並べる
    /// </summary>
    public class ListView<T> : GroupControl where T : Control
    {
        private ListMode m_ViewMode = ListMode.ViewLine;
        /// <summary>
        /// Zero until SetSpaceSize is called, so items then touch each other and the edge.
        /// </summary>
        private Vector2 m_SpaceSize;

        public ListView(GraphicsManager inGraphics)
            : base(inGraphics)
        {
        }

        public void SetViewMode(ListMode inViewMode)
        {
            m_ViewMode = inViewMode;
            Arrange();
        }

        /// <summary>
        /// 端と項目の間の間隔
        /// </summary>
        public void SetSpaceSize(Vector2 inSpaceSize)
        {
            m_SpaceSize = inSpaceSize;
            Arrange();
        }

        public override void SetHasTitle(bool inHasTitle)
        {
            base.SetHasTitle(inHasTitle);
            Arrange();
        }

        public void Add(T inItem)
        {
            AddControl(inItem);
            Arrange();
        }

        public void Clear()
        {
            GetControls().Clear();
        }

        private void Arrange()
        {
            // Example: spacing (4,4), a title, and items 20 high in ViewLine mode put items at Y
            // 28, 52 and 76; without the title the first item is at Y 4.
            Vector2 pos = m_SpaceSize + new Vector2(0, GetHasTitle() ? TITLE_HEIGHT : 0);
            foreach (Control item in GetControls())
            {
                item.SetPos(pos);
                if (m_ViewMode == ListMode.ViewLine)
                {
                    pos.Y += item.GetSize().Y + m_SpaceSize.Y;
                }
                else
                {
                    pos.X += item.GetSize().X + m_SpaceSize.X;
                }
            }
        }
    }
}
