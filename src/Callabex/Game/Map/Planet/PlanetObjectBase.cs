/*
 * Base for planets. The constructor builds an EzMatrix from the XML scale, position and rotation
 * and loads a shadow model from the XML file path. Update pushes the matrix into the model and
 * rebuilds the picking triangles from the model's vertices. SetTrans, SetScale and SetNewModel all
 * end in Update, so picking geometry follows every transform or model change. Action re-applies
 * the matrix each frame and queues the model into the batch. The centre is read from the
 * transformed bounding sphere, or from the matrix translation when the model holds no loaded
 * model.
 */
using System;
using System.Collections.Generic;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Shadow.Objects;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Callabex.Lib.Maths;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Maths.Picking;

namespace Callabex.Game.Map.Planet
{
    /// <summary>
    /// 惑星のベース部分
    /// </summary>
    public abstract class PlanetObjectBase : MaterialBase
    {
        IGravity m_Creator;
        PlanetType m_Type;
        /// <summary>
        /// SetYawRotation and GetYawRotation only store and return this value. It is not fed into
        /// m_EzMatrix here.
        /// </summary>
        float m_YawRotation;
        /// <summary>
        /// This is the position from the XML record. SetTrans does not change it.
        /// </summary>
        Vector3 m_StartTrans;

        /// <summary>
        /// モデル
        /// </summary>
        private DrawShadowStatic m_ShadowModel;
        /// <summary>
        /// 行列
        /// </summary>
        private EzMatrix m_EzMatrix;

        /// <summary>
        /// Update runs at the end of the constructor, so this is set after construction. It is
        /// rebuilt on every Update.
        /// </summary>
        private Triangles m_PickingPlane;

        #region override

        /// <summary>
        /// リバース用対象物
        /// </summary>
        /// <returns>返り値</returns>
        public abstract List<IRevObject> GetRevObjects();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCreator">重力計算機</param>
        public PlanetObjectBase(GameDevice inInit, IGravity inCreator, PlanetInMapXML inPlanet)
            :base(inInit,(int)GamePriority.BACKGROUND_DRAW)
        {
            m_Creator = inCreator;

            m_EzMatrix = new EzMatrix();
            m_EzMatrix.SetScale(inPlanet.Scale);
            m_EzMatrix.SetTrans(inPlanet.Position);
            m_EzMatrix.SetYawRollPitch(inPlanet.Rotation);
            
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), inPlanet.FilePath);
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            
            m_StartTrans = inPlanet.Position;
            m_Type = inPlanet.PlanetType;
            m_YawRotation = 0f;
            // Update must run after both the matrix and the model exist, because it reads both.
            Update();
        }

        #region 上書き

        /// <summary>
        /// 他に兵士がいるかどうか
        /// </summary>
        /// <returns>結果</returns>
        public override bool OverGround()
        {
            // Planets always answer false here.
            return false;
        }

        /// <summary>
        /// 移動座標
        /// </summary>
        /// <returns>結果</returns>
        public override Vector3 GetTrans()
        {
            return m_EzMatrix.GetTrans();
        }
        #endregion


        /// <summary>
        /// 半径を獲得する
        /// </summary>
        public float GetRadius()
        {
            // This reads the radius of the model's transformed sphere, so it depends on the
            // current matrix.
            return GetTransformedSphere().Radius;
        }

        public string GetModelName()
        {
            return m_ShadowModel.GetModelName();
        }

        public void SetNewModel(string inFilePath)
        {
            // The new model replaces the field; the previous model is no longer referenced by this
            // object. The current matrix is applied to the new model and the picking triangles are
            // rebuilt from its vertices.
            m_ShadowModel = new DrawShadowStatic(Graphics(), inFilePath);
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            Update();
        }

        private void Update()
        {
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            // The vertex list is copied into an array for a new Triangles object on every call.
            // Each SetTrans or SetScale therefore rebuilds the whole picking mesh.
            m_PickingPlane = new Triangles(m_ShadowModel.GetVertexes().ToArray());
        }

        /// <summary>
        /// 移動座標
        /// </summary>
        /// <param name="inTrans">座標</param>
        public override void SetTrans(Vector3 inTrans)
        {
            m_EzMatrix.SetTrans(inTrans);
            Update();
        }

        /// <summary>
        /// 拡大率
        /// </summary>
        /// <param name="inScale">拡大率</param>
        public void SetScale(Vector3 inScale)
        {
            m_EzMatrix.SetScale(inScale);
            Update();
        }

        /// <summary>
        /// 拡大率を獲得する
        /// </summary>
        /// <returns></returns>
        public Vector3 GetScale()
        {
            return m_EzMatrix.GetScale();
        }

        #region 上書き

        /// <summary>
        /// 球体情報の獲得
        /// </summary>
        /// <returns>球体情報</returns>
        public override BoundingSphere GetTransformedSphere()
        {
            return m_ShadowModel.GetTransformedSphere();
        }
        
        /// <summary>
        /// モデルの取得
        /// </summary>
        /// <returns>モデル</returns>
        public DrawShadowStatic GetShadowModel()
        {
            return m_ShadowModel;
        }

        public override Triangles GetPickingTriangles()
        {
            // This throws a plain Exception if the picking triangles were never built.
            if (m_PickingPlane == null) throw new Exception();
            return m_PickingPlane;
        }
        #endregion

        /// <summary>
        /// 頂点情報の獲得
        /// </summary>
        /// <returns>頂点情報</returns>
        public List<Vector3> GetVertecies()
        {
            return m_ShadowModel.GetVertexes();
        }

        /// <summary>
        /// 行動
        /// </summary>
        /// <param name="inTime">獲得時間</param>
        /// <param name="inLap">究極</param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The world matrix is applied again every frame before queuing, so matrix changes show
            // up even without an Update.
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            inLap.Batch().Add(m_ShadowModel);
        }

        /// <summary>
        /// 初めての座標の獲得
        /// </summary>
        /// <returns>座標</returns>
        public Vector3 GetStartTrans()
        {
            return m_StartTrans;
        }

        /// <summary>
        /// 惑星のタイプを取得する
        /// </summary>
        /// <returns>惑星タイプ</returns>
        public PlanetType GetPlanetType()
        {
            return m_Type;
        }

        /// <summary>
        /// 中心座標の獲得
        /// </summary>
        /// <returns>中心座標</returns>
        public Vector3 GetCenter()
        {
            // With no loaded model there is no sphere to read, so the matrix translation is used.
            // For example, a planet placed at (0,0,50) with no model reports (0,0,50).
            if(m_ShadowModel.GetModel() == null)
            {
                return m_EzMatrix.GetTrans();
            }
            return GetTransformedSphere().Center;
        }

        /// <summary>
        /// 回転量の挿入
        /// </summary>
        /// <param name="inRotation">回転量</param>
        public void SetYawRotation(float inRotation)
        {
            m_YawRotation = inRotation;
        }

        /// <summary>
        /// 回転量の取得
        /// </summary>
        /// <returns>回転量</returns>
        public float GetYawRotation()
        {
            return m_YawRotation;
        }
    }
}
