/*
 * Ground model that allows trees to be added. The constructor keeps the map's model path and the
 * same path with "_G" appended. It stores the result of Triangles.Calc over the loaded model's
 * vertices in m_Area.
 */
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using Ixralin.Lib.Asset.Map;

namespace Ixralin.Game.Map.Ground
{
    /// <summary>
    /// 背景モデルを管理するクラス 各クラスから
    /// 行列を登録してもらい、drawメソッドを呼び出す。
    /// 
    /// </summary>
    public class NormalBackground : GroundBase
    {
        private const float PERCENT = 0.01f;

        private string m_GreenModel;
        private float m_Area;

        private string m_StartModel;
        private GravityCreator m_Creator;

        public NormalBackground(GameDevice inInit, GravityCreator inCreator, BackGroundInMapXML inBack)
            : base(inInit, inCreator, inBack)
        {
            // A FilePath of "Map/Earth" gives "Map/Earth_G".
            m_GreenModel   = inBack.FilePath + "_G";
            m_StartModel   = inBack.FilePath;
            m_Creator = inCreator;

            Triangles result = new Triangles(GetModel().GetVertexes().ToArray());
            m_Area = result.Calc();
        }

        public override bool IsTreeAdd()
        {
            return true;
        }
    }
}
