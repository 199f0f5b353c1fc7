/*
 * Abstract base for buildings that stand on the ground. The constructor copies the fly flag and
 * building id from the XML record, loads a shadow-casting static model from its model path, and
 * then snaps the position with CalcResetFly. UpdateWorld pushes the current matrix into that one
 * model. Each frame Action only queues the model into the device batch, and the bounding sphere
 * also comes from the same model. Subclasses supply only GetBuildType.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Utils;
using Callabex.Lib.Shadow.Objects;
using Callabex.Lib.Asset.Build;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna.Graphics.Batch;
using Callabex.Game.Map.Planet;

namespace Callabex.Game.Map.Build
{
    /// 建物のベース部分
    public abstract class BuildObjectBase : IKRadianOnGround
    {

        #region
        /// <summary>
        /// 微調整で
        /// </summary>
        static Vector3 SCALE = new Vector3(1, 1, 1);
        #endregion

        /// <summary>
        /// This one model is used for drawing, for the world matrix and for the bounding sphere.
        /// </summary>
        DrawShadowStatic m_ShadowModel;
        bool m_IsFly;
        int m_BuildID;

        /// <summary>
        /// 種類
        /// </summary>
        /// <returns>種類</returns>
        public abstract BuildType GetBuildType();

        /// <summary>
        /// 建物オブジェクトのコンストラクタ
        /// </summary>
        /// <param name="inInit">GraphicInit.cs</param>
        /// <param name="inTrans">座標</param>
        /// <param name="inCreator">当たり判定器</param>
        /// <param name="inBuild">建物のデータ</param>
        public BuildObjectBase(GameDevice inInit, Vector3 inTrans, GroundHitter inCreator, BuildObjectXML inBuild)
            : base(inInit, (int)GamePriority.SHOP_OBJECT, inTrans, inCreator)
        {
            m_IsFly = inBuild.IsFly;
            m_BuildID = inBuild.BuildID;
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), inBuild.ModelPath);
            // This runs after all fields are set, because the overrides GetIsFly and UpdateWorld
            // read m_IsFly and m_ShadowModel, and a null model would throw if either ran during
            // this call.
            SetTrans(CalcResetFly());
        }


        public DrawShadowStatic GetModel()
        {
            return m_ShadowModel;
        }


        /// <summary>
        /// 建物のIDの獲得
        /// </summary>
        /// <returns>建物のID</returns>
        public int GetBuildID()
        {
            return m_BuildID;
        }
        /// <summary>
        /// 浮いているかどうかの判定
        /// </summary>
        /// <returns>浮いているかどうか</returns>
        public override bool GetIsFly()
        {
            return m_IsFly;
        }

        #region
        /// <summary>
        /// 建物のワールド行列の計算
        /// </summary>
        protected override void UpdateWorld()
        {
            m_ShadowModel.SetWorldMatrix(CreateMatrix());
        }
        #endregion

        #region overrideメソッド
        /// <summary>
        /// メイン
        /// </summary>
        /// <param name="inTime">計算スパン</param>
        /// <param name="inLap">ゲームデバイス</param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // No matrix is set here, so the model is drawn with whatever matrix UpdateWorld last
            // pushed into it.
            inLap.Batch().Add(m_ShadowModel);
        }

        /// <summary>
        /// 球体計算
        /// </summary>
        /// <returns>球体情報</returns>
        public override BoundingSphere GetTransformedSphere()
        {
            // This uses the model's minimum transformed sphere, whereas PlanetObjectBase answers
            // with GetTransformedSphere.
            return m_ShadowModel.GetMinTransformedSphere();
        }
        #endregion
    }
}
