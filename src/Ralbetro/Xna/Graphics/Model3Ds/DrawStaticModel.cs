/*
 * Places the unit-sphere mesh from StaticModel in the world using the inherited world matrix. It
 * provides world-space triangles for hit tests and two bounding spheres, one bounded by the
 * largest axis scale and one by the smallest.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// 静的モデルの描画物 (代役): 名前のモデル(単位球)をワールド行列で置く。描かない
    /// </summary>
    public class DrawStaticModel : Model3DBase
    {
        private StaticModel m_Model;

        public DrawStaticModel(GraphicsManager inGraphics, string inModelName)
        {
            m_Model = new StaticModel(inModelName);
        }

        public string GetModelName()
        {
            return m_Model.GetName();
        }

        public StaticModel GetModel()
        {
            return m_Model;
        }

        /// <summary>
        /// ワールド座標の三角形リスト (頂点3つで1枚、外から見て時計回り)
        /// </summary>
        public List<Vector3> GetVertexes()
        {
            List<Vector3> result = new List<Vector3>();
            foreach (Vector3 v in m_Model.GetVertexes())
            {
                // Builds a new list on each call, with each model vertex transformed by the
                // current world matrix.
                result.Add(Vector3.Transform(v, m_World));
            }
            return result;
        }

        public override BoundingSphere GetOriginBoundingSphere()
        {
            return m_Model.GetBoundingSphere();
        }

        /// <summary>
        /// ワールド行列をかけた境界球。半径は一番小さい軸の拡大率倍
        /// </summary>
        public BoundingSphere GetMinTransformedSphere()
        {
            BoundingSphere origin = GetOriginBoundingSphere();
            // The lengths of the matrix's first three rows are the axis scales. With
            // CreateScale(2,3,4) the radius here is 2, whereas GetTransformedSphere gives 4.
            float scale = Math.Min(m_World.Right.Length(), Math.Min(m_World.Up.Length(), m_World.Backward.Length()));
            return new BoundingSphere(Vector3.Transform(origin.Center, m_World), origin.Radius * scale);
        }
    }
}
