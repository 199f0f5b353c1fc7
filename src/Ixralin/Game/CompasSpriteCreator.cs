/*
 * Draws the compass pass through the RenderMapCreator given to the base, and only while the item
 * manager reports the compass. For that pass it saves the graphics manager's camera and installs
 * its own view and projection, aimed at the compass model from a point derived by the ground
 * hitter. It draws the model through the shadow batch with the ripple-shadow effect, then overlays
 * the player's latitude and longitude as text. Finally it restores the saved camera. The clear
 * colour has zero alpha.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.MapCreator;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Xna.Graphics.CameraView;
using Ixralin.Game.Map;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Batch;
using Ixralin.Lib.Shadow;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Item;
using Ixralin.Game.Map.Planet;

namespace Ixralin.Game
{
    /// <summary>
    /// コンパスに情報を移す
    /// </summary>
    public class CompasSpriteCreator : MapCreatorModuleBase
    {
        static readonly Vector2 NORMAL_POINT_SIZE = new Vector2(8, 8);

        /// <summary>
        /// 横幅の倍率。
        /// </summary>
        const float WIDTH_SCALE = 0.8f;

        /// <summary>
        /// 奥行きの倍率
        /// </summary>
        const float DEPTH_SCALE = 0.8f;

        static readonly Color FRUSTUM_COLOR = Color.Red;

        /// <summary>
        /// ピッキングの仮想の平面の制限値。
        /// </summary>
        const float PICKING_PLANE_VALUE =1000;

        /// <summary>
        /// 視点
        /// </summary>
        CameraProj3D m_Proj;

        /// <summary>
        /// ヒット判定
        /// </summary>
        GroundHitter m_Hitter;

        /// <summary>
        /// Source of both the compass position used for the camera and the model drawn in Create3D.
        /// </summary>
        Compas m_Compas;

        /// <summary>
        /// One view object, reconfigured on every Create call rather than rebuilt.
        /// </summary>
        CameraViewBasic m_ViewBasic;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDevice"></param>
        /// <param name="inMiniMap"></param>
        public CompasSpriteCreator(
            GameDevice inDevice,
            GroundHitter inHitter,
            ItemManager inItem,
            SoldierManager inSoldier,
            Compas inCompas,
            RenderMapCreator inMiniMap) : base(inMiniMap)
        {
            m_Compas = inCompas;
            m_Proj = new CameraProj3D();
            m_Hitter = inHitter;

            m_ViewBasic = new CameraViewBasic();
            m_ItemManager = inItem;
            m_SoldierManager = inSoldier;

            // A single DrawString is created here; Create2D only replaces its text each frame.
            m_DrawString = new DrawString(inDevice.Graphics(), "Font/Small");

            // Alpha 0, so areas not covered by the compass or the text stay transparent.
            SetClearColor(new Color(0, 0, 0, 0));
        }


        /// <summary>
        /// Converts the hitter's longitude and latitude at the player's position to degrees,
        /// treating them as radians via MathHelper.ToDegrees. Each value is written as a hemisphere
        /// letter plus its absolute value with one decimal. Example: latitude -12.34° and longitude
        /// 135.06° give "S=12.3 E=135.1". Exactly 0 counts as N or E because the tests use &gt;=.
        /// </summary>
        private string CreateString()
        {


            // Assumes the soldier manager has a player; its position is used without a null check.
            SoldierBase player = m_SoldierManager.GetPlayer();

            float longitude = MathHelper.ToDegrees(m_Hitter.Longtitude(player.GetTrans()));
            float lantitude = MathHelper.ToDegrees(m_Hitter.Lantitude(player.GetTrans()));

            float longabs = System.Math.Abs(longitude);
            float latabs = System.Math.Abs(lantitude);
   

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (lantitude >= 0)
            {
                builder.Append("N=");
            }
            else
            {
                builder.Append("S=");
            }

            builder.Append(latabs.ToString("#0.0"));

            builder.Append(" ");

            if (longitude >= 0)
            {
                builder.Append("E=");
            }
            else
            {
                builder.Append("W=");
            }

            builder.Append(longabs.ToString("#0.0"));

            return builder.ToString();
        }

        /// <summary>
        /// ２D情報を作成します
        /// </summary>
        /// <returns></returns>
        public List<Draw2DBase> Create2D()
        {

            // Always returns exactly one element, the shared DrawString carrying the current
            // coordinate text.
            List<Draw2DBase> values = new List<Draw2DBase>();

            m_DrawString.SetText(CreateString());

            values.Add(m_DrawString);

            return values;
        }

        /// <summary>
        /// ３Dの情報を作成します
        /// </summary>
        /// <returns></returns>
        public List<IDraw3D> Create3D()
        {
            // The only 3D element is the compass model; Create later casts it to
            // CustomStaticModel.
            return new List<IDraw3D>() { m_Compas.Model() };
        }

        /// <summary>
        /// The eye is the compass position passed through the hitter's CalcAddPos with 5.0, and the
        /// view looks from there back at the compass.
        /// </summary>
        private Vector3 ModifyEye()
        {
            Vector3 trans = m_Compas.GetTrans();

            return m_Hitter.CalcAddPos(trans, 5.0f);
        }


        /// <summary>
        /// 文字列描画
        /// </summary>
        DrawString m_DrawString;

        /// <summary>
        /// アイテムマネージャー
        /// </summary>
        ItemManager m_ItemManager;

        /// <summary>
        /// 兵隊マネージャー
        /// </summary>
        SoldierManager m_SoldierManager;

        /// <summary>
        /// コンパスを描画する
        /// </summary>
        /// <param name="graphicMr"></param>
        /// <param name="inData"></param>
        protected override void Create(GraphicsManager graphicMr, GraphicsBatchBase inData)
        {
            // Without the compass item, this pass draws nothing and leaves the camera untouched.
            if (!m_ItemManager.IsCompas())
            {
                ;
            }
            else
            {

                // The batch must be a ShadowBatch; any other batch type makes this cast throw.
                ShadowBatch data = (ShadowBatch)inData;

                // カメラを保存する
                ICameraView view = graphicMr.GetCameraView();
                // The current view and projection are kept so they can be put back at the end.
                // Without that, everything drawn later would use the compass camera.
                ICameraProj proj = graphicMr.GetCameraProj();



                // コンパスの座標。
                Vector3 l_TargetTrans = m_Compas.GetTrans();



                // コンパスの視点目的点
                Vector3 eye = ModifyEye();
                Vector3 updir = view.GetUp();

                m_ViewBasic.SetEye(eye);
                m_ViewBasic.SetAt(l_TargetTrans);


                // The up vector is the main camera's viewing direction, so the compass image turns
                // with where the main camera looks. The updir read just above is not what is
                // passed here.
                m_ViewBasic.SetUp(Vector3.Normalize(view.GetAt() - view.GetEye()));




                // 射影行列作成
                m_Proj.SetNear(0.01f);
                // Near and far are set on the reused projection every call before it is installed.
                m_Proj.SetFar(100.0f);

                // ミニマップの設定
                graphicMr.SetCameraView(m_ViewBasic);
                graphicMr.SetCameraProj(m_Proj);

                // The effect type is set before the model is drawn so the model draws with it.
                data.SetMyEffectType(ShadowBatch.MyEffectType.RIPLE_SHADOW);

                // 3D情報

                foreach (IDraw3D draw3D in Create3D())
                {
                    // Each model is bound to this pass's batch before it draws, so it renders into
                    // the shadow batch.
                    CustomStaticModel model = (CustomStaticModel)draw3D;
                    model.SetGraphicsBatch(inData);

                    model.Draw(graphicMr);
                }

                // The rectangle covers the whole graphics size. Any 2D element whose hit rectangle
                // does not touch it is skipped.
                FloatRectangle rectangle = new FloatRectangle(new Vector2(0, 0), graphicMr.GetSize());

                // 2D情報
                
                graphicMr.BeginSprite();

                // 2D情報
                foreach (Draw2DBase draw2D in Create2D())
                {
                    // 画面内のものだけ描画する
                    if (draw2D.GetHitRect().IsHit(rectangle))
                    {
                        draw2D.Draw(graphicMr);
                    }
                }

                // Closes the sprite pass opened by BeginSprite; the two calls must stay paired
                // around the 2D drawing.
                graphicMr.EndSprite();

                // カメラを戻す
                graphicMr.SetCameraView(view);
                // The camera is restored only in the compass branch, which is the only branch that
                // replaced it.
                graphicMr.SetCameraProj(proj);


            }
        }
    }
}
