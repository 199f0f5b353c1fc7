/*
 * Collects six face texture keys through the Use methods. Create then loads them in a fixed order:
 * front, back, left, right, top, bottom, the order DrawSkyBox receives. No box mesh is built, and
 * the texture repeat factor is only stored.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.ModelCreator
{
    /// <summary>
    /// スカイボックスの6面を集める (代役: 面のテクスチャを読むだけで、箱のメッシュは作らない)
    /// </summary>
    public class SkyBoxCreator
    {
        private string m_Front;
        private string m_Back;
        private string m_Left;
        private string m_Right;
        private string m_Top;
        private string m_Bottom;
        private float m_ScaleTex = 1;

        public void UseFront(string inTexture)
        {
            m_Front = inTexture;
        }

        public void UseBack(string inTexture)
        {
            m_Back = inTexture;
        }

        public void UseLeft(string inTexture)
        {
            m_Left = inTexture;
        }

        public void UseRight(string inTexture)
        {
            m_Right = inTexture;
        }

        public void UseTop(string inTexture)
        {
            m_Top = inTexture;
        }

        public void UseBottom(string inTexture)
        {
            m_Bottom = inTexture;
        }

        /// <summary>
        /// テクスチャの繰り返し回数
        /// </summary>
        public void SetScaleTex(float inScale)
        {
            m_ScaleTex = inScale;
        }

        /// <summary>
        /// 前、後、左、右、上、下の順の6面 (無いテクスチャは白)
        /// </summary>
        public Texture2D[] Create(GraphicsManager inGraphics)
        {
            // Each face's position in this array is its face index, so reordering this line
            // changes which texture each face gets. A key that was never set is passed on to Load
            // as null.
            string[] names = { m_Front, m_Back, m_Left, m_Right, m_Top, m_Bottom };
            Texture2D[] result = new Texture2D[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // Every call asks the graphics manager for each texture again.
                result[i] = inGraphics.Load<Texture2D>(names[i]);
            }
            return result;
        }
    }
}
