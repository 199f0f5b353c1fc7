/*
 * A Button that carries a fixed slot number given at construction; FileFormBase reads it back
 * through GetSlotNumber to learn which slot was clicked.
 */
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// セーブファイル(T)のスロット一つを選ぶボタン
    /// </summary>
    public class FileSlotControl<T> : Button
    {
        private int m_SlotNumber;

        public FileSlotControl(GraphicsManager inGraphics, int inSlotNumber)
            : base(inGraphics)
        {
            m_SlotNumber = inSlotNumber;
        }

        internal int GetSlotNumber()
        {
            return m_SlotNumber;
        }
    }
}
