/*
 * Draws the compass item into an off-screen map layer that is cleared to fully transparent,
 * together with a text readout of the player's latitude and longitude. Create is the entry point
 * called by the base module. It returns at once unless the item manager reports the compass.
 * Otherwise it swaps the graphics manager's camera for its own compass camera, draws the Create3D
 * list, then draws the Create2D list inside one sprite pass, and puts the saved camera back. The
 * camera and text objects are built once and reused on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralbetro.Xna.Graphics.Batch;
using Callabex.Lib.Shadow;
using Callabex.Lib.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model2Ds;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Graphics.MapCreator;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Xna.Graphics.CameraView;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Item;
using Ralbetro;
using Ralbetro.Maths;

namespace Callabex.Game
{
    #region -- CompasSpriteCreator --
    public class CompasSpriteCreator : MapCreatorModuleBase
    {
        private const float WIDTH_SCALE = 0.8f;
        private const float DEPTH_SCALE = 0.8f;
        private static readonly Vector2 NORMAL_POINT_SIZE = new Vector2(8, 8);
        private static readonly Color FRUSTUM_COLOR = Color.Red;
        private const float PICKING_PLANE_VALUE = 1000;
        private CameraProj3D m_Proj;
        private GroundHitter m_Hitter;
        private Compas m_Compas;
        private CameraViewBasic m_ViewBasic;
        private ItemManager m_ItemManager;
        private SoldierManager m_SoldierManager;
        private DrawString m_DrawString;
        public CompasSpriteCreator(GameDevice inDevice, GroundHitter inHitter, ItemManager inItem,
            SoldierManager inSoldier,Compas inCompas,RenderMapCreator inMiniMap)
            : base(inMiniMap)
        {
            //パラメータ設定
            m_Compas = inCompas;
            // Reused on every Create call; only near and far are set on it there, so its other
            // settings are whatever CameraProj3D starts with.
            m_Proj = new CameraProj3D();
            m_Hitter = inHitter;
            m_ViewBasic = new CameraViewBasic();
            m_ItemManager = inItem;
            m_SoldierManager = inSoldier;
            m_DrawString = new DrawString(inDevice.Graphics(), "Font/Small");
            //クリアカラーは透明
            SetClearColor(new Color(0,0,0,0));
        }
        /// <summary>
        /// Builds the coordinate text from the player's position: the sign picks the hemisphere
        /// letter and the absolute value is printed with one decimal. For example, latitude 12.34
        /// and longitude -35.27 degrees give "N=12.3 W=35.3"; exactly zero counts as N or E.
        /// </summary>
        private string CreateString()
        {
            Vector3 l_Trans = m_SoldierManager.GetPlayerPos();
            float l_Degs = MathHelper.ToDegrees(m_Hitter.Longtitude(l_Trans));
            float l_Lant = MathHelper.ToDegrees(m_Hitter.Lantitude(l_Trans));

            //座標を計算
            float l_XDeg = Math.Abs(l_Degs);
            float l_YDeg = Math.Abs(l_Lant); 

            //座標文字を作成
            StringBuilder l_String = new StringBuilder();
            if (l_Lant >= 0)
            {
                l_String.Append("N=");
            }
            else
            {
                l_String.Append("S=");
            }
            l_String.Append(l_YDeg.ToString("#0.0"));
            l_String.Append(" ");
            if ( l_Degs >= 0 )
            {
                l_String.Append("E=");
            }
            else
            {
                l_String.Append("W=");
            }
            l_String.Append(l_XDeg.ToString("#0.0"));
            return l_String.ToString();
        }
        public List<Draw2DBase> Create2D()
        {
            List<Draw2DBase> l_List = new List<Draw2DBase>();
            //GPSの2D描画
            m_DrawString.SetText(CreateString());
            l_List.Add(m_DrawString);
            return l_List;
        }
        public List<IDraw3D> Create3D()
        {
            var l_List = new List<IDraw3D>{m_Compas.Model()};
            return l_List;
        }
        private Vector3 ModifyEye()
        {
            const float OFFSET = 5f;
            // The eye sits away from the compass by an offset of 5 computed by
            // GroundHitter.CalcAddPos, and Create aims the view back at the compass position.
            Vector3 l_Pos = m_Compas.GetTrans();
            return m_Hitter.CalcAddPos(l_Pos, OFFSET);
        }
        protected override void Create(GraphicsManager graphicMr, GraphicsBatchBase inData)
        {
            if (m_ItemManager.IsCompas() == false) return ;
            //---パラメータ設定---
            ShadowBatch l_Batch = (ShadowBatch)inData;
            // The current camera is saved first so the end of Create can restore it; the restore
            // has to stay after both draw passes.
            ICameraView l_OldView = graphicMr.GetCameraView();
            ICameraProj l_OldProj = graphicMr.GetCameraProj();
            //視点計算
            Vector3 l_TargetTrans = m_Compas.GetTrans();
            Vector3 l_EyeTrans = ModifyEye();
            Vector3 l_Up = l_OldView.GetUp();
            //ビュー初期化
            m_ViewBasic.SetEye(l_EyeTrans);
            m_ViewBasic.SetAt(l_TargetTrans);
            // The main camera's viewing direction becomes the up vector, so screen-up in the
            // compass image follows the way the main camera faces.
            m_ViewBasic.SetUp(Vector3.Normalize(l_OldView.GetAt() - l_OldView.GetEye()));
            //プロジェクト初期化
            const float l_Near = 0.01f;
            const float l_Far = 100f;
            m_Proj.SetNear(l_Near);
            m_Proj.SetFar(l_Far);
            //グラフィックマネージャを初期化
            graphicMr.SetCameraView(m_ViewBasic);
            graphicMr.SetCameraProj(m_Proj);
            //モデル描画
            l_Batch.SetMyEffectType(ShadowBatch.MyEffectType.RENDER_TARGET);
            // The foreach casts every model to CustomStaticModel, so Create3D must return only
            // that type; each model is bound to the batch before it draws.
            foreach (CustomStaticModel l_3DObj in Create3D())
            {
                l_3DObj.SetGraphicsBatch(inData);
                l_3DObj.Draw(graphicMr);
            }
            //カメラ幅を取る
            FloatRectangle l_Rect = new FloatRectangle(new Vector2(0, 0), graphicMr.GetSize());
            graphicMr.BeginSprite();
            foreach (var l_2DObj in Create2D())
            {
                // A 2D item is drawn only if its rectangle overlaps the target area from (0,0) to
                // the graphics size.
                if (l_2DObj.GetRect().IsHit(l_Rect) == true)
                {
                    l_2DObj.Draw(graphicMr);
                }
            }
            graphicMr.EndSprite();
            //カメラを元に戻す
            graphicMr.SetCameraView(l_OldView);
            graphicMr.SetCameraProj(l_OldProj);
        }
    }
    #endregion
}
