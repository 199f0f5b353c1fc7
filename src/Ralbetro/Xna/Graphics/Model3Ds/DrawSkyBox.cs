using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// スカイボックス (代役): 6面のテクスチャと拡大率を持ち、描かない
    /// </summary>
    public class DrawSkyBox : Model3DBase
    {
        private Texture2D[] m_Faces;

        /// <param name="inFaces">SkyBoxCreator.Create が作った6面</param>
        public DrawSkyBox(GraphicsManager inGraphics, Texture2D[] inFaces)
        {
            m_Faces = inFaces;
        }

        public void SetScale(Vector3 inScale)
        {
            // Replaces the whole world matrix with a pure scale, which drops any earlier
            // translation or rotation.
            SetWorldMatrix(Matrix.CreateScale(inScale));
        }

        public override BoundingSphere GetOriginBoundingSphere()
        {
            // This is a unit sphere at the origin, so the transformed sphere's radius follows the
            // scale.
            return new BoundingSphere(Vector3.Zero, 1);
        }
    }
}
