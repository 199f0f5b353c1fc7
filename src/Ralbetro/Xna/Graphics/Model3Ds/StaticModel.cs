using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model3Ds
{
    /// <summary>
    /// 静的モデルの代役: 半径1の球のメッシュ (緯度経度分割、外から見て時計回りの三角形リスト)。
    /// 地面 (StaticModel/Ground/...) は上側63度までの帽子: 惑星と同じ中心に置くと、中心からの距離が一定の陸 (その外は海) になる
    /// </summary>
    public class StaticModel
    {
        // 歩く兵士は中心からの距離を保って一歩(約0.8)進み、重力で面の0.1上に戻る。その一歩での面の盛り上がりが0.1を超えない細かさ
        private const int STACKS = 20;
        private const int SLICES = 40;
        private const int GROUND_STACKS = 7;
        private const string GROUND = "StaticModel/Ground/";
        private static readonly Vector3[] s_Sphere = CreateSphere(STACKS);
        private static readonly Vector3[] s_Ground = CreateSphere(GROUND_STACKS);

        private string m_Name;

        public StaticModel(string inName)
        {
            m_Name = inName;
        }

        public string GetName()
        {
            return m_Name;
        }

        /// <summary>
        /// モデル座標の三角形リスト (頂点3つで1枚)
        /// </summary>
        public IReadOnlyList<Vector3> GetVertexes()
        {
            return m_Name.StartsWith(GROUND) ? s_Ground : s_Sphere;
        }

        public BoundingSphere GetBoundingSphere()
        {
            return new BoundingSphere(Vector3.Zero, 1);
        }

        private static Vector3[] CreateSphere(int inStacks)
        {
            List<Vector3> result = new List<Vector3>();
            for (int i = 0; i < inStacks; i++)
            {
                for (int j = 0; j < SLICES; j++)
                {
                    Vector3 a = Point(i, j);
                    // At slice SLICES the angle is a full turn, which lands back on the slice 0
                    // point and closes the ring.
                    Vector3 b = Point(i, j + 1);
                    Vector3 c = Point(i + 1, j);
                    Vector3 d = Point(i + 1, j + 1);
                    // 極では四角形が三角形に潰れるので片方だけ
                    if (i != 0)
                    {
                        result.Add(a);
                        result.Add(c);
                        result.Add(b);
                    }
                    // This compares with STACKS rather than inStacks. The ground cap stops at band
                    // 6, so its last band keeps both triangles.
                    if (i != STACKS - 1)
                    {
                        result.Add(b);
                        result.Add(c);
                        result.Add(d);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// i番目の緯線 (0が北極) とj番目の経線の交点
        /// </summary>
        private static Vector3 Point(int inStack, int inSlice)
        {
            // Stack 10 at slice 0 gives a theta of pi/2 and the equator point (1,0,0).
            double theta = Math.PI * inStack / STACKS;
            double phi = 2 * Math.PI * inSlice / SLICES;
            return new Vector3((float)(Math.Sin(theta) * Math.Cos(phi)), (float)Math.Cos(theta), (float)(Math.Sin(theta) * Math.Sin(phi)));
        }
    }
}
