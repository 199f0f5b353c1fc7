/*
 * Pairs a position with a precomputed float length. Both are set once in the constructor and only
 * read afterwards, so the class itself does no distance math or ordering.
 */
using Microsoft.Xna.Framework;
namespace Ixralin.Game.Map
{
    /// <summary>
    /// ソート用のデータ
    /// </summary>
    public class SortData
    {
        private float m_Length;
        private Vector3 m_Pos;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SortData(Vector3 inPos,float inLength)
        {
            m_Pos = inPos;
            m_Length = inLength;
        }

        /// <summary>
        /// 距離
        /// </summary>
        public float GetLength()
        {
            return m_Length;
        }
        /// <summary>
        /// ポジション
        /// </summary>
        public Vector3 GetPos()
        {
            return m_Pos;
        }

    }
}
