/*
 * Pairs a 3D drawable with an EzMatrix so that setting a position updates the matrix and pushes
 * the new world matrix to the drawable in one step. GetTrans reads the matrix, and CreateMatrix
 * builds a matrix without touching the drawable.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Weather
{
    public class FallObject
    {
        IDraw3D m_Draw3D;
        EzMatrix m_EzMatrix;
        public FallObject(IDraw3D in3D, EzMatrix inEzMatrix)
        {
            m_Draw3D = in3D;
            m_EzMatrix = inEzMatrix;
        }
        public IDraw3D GetDraw3D()
        {
            return m_Draw3D;
        }
        public void SetTrans(Vector3 inTrans)
        {
            m_EzMatrix.SetTrans(inTrans);
            m_Draw3D.SetWorldMatrix(m_EzMatrix.Create());
        }
        public Vector3 GetTrans()
        {
            return m_EzMatrix.GetTrans();
        }
        public Matrix CreateMatrix()
        {
            return m_EzMatrix.Create();
        }
    }
}
