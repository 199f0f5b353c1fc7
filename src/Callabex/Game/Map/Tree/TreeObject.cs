/*
 * Represents a tree on the ground whose model and behaviour come from a TreeStateBase selected by
 * TreeState. The constructor sets up the base matrix at the given position with unit scale and no
 * Y rotation, builds the shadow model, and then enters the NORMAL state. Each Action lets the
 * current state act and then queues the shadow model for drawing. Fire, water and tornado hits are
 * passed on to the current state. SetNowState swaps in a new state, and it reloads the model only
 * when the new state's model file differs.
 */
using System;
using Callabex.Game.Map.Tree.TreeStates;
using Callabex.Lib.Shadow.Objects;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Batch;

namespace Callabex.Game.Map.Tree
{
    /// <summary>
    /// 木
    /// </summary>
    public class TreeObject : IKRadianOnGround
    {
        /// <summary>
        /// 通常の木のモデルのキー
        /// </summary>
        public const string NORMAL_KEY = "StaticModel/Object/TreeNormal";

        private DrawShadowStatic m_ShadowModel;
        private TreeStateBase m_NowState;
        private static Vector3 SCALE = new Vector3(1, 1, 1);
        private GameDevice m_Device;

        public TreeObject(GameDevice inInit, Vector3 inTrans, GroundHitter inCreator)
            : base(inInit,(int)GamePriority.BACKGROUND_DRAW, inTrans, inCreator)
        {
            m_Device = inInit;
            m_Creator = inCreator;
            // The tree builds its own IKRadianMatrix and fills in scale, position and zero Y
            // rotation before the shadow model reads it.
            m_CloudMatrix = new Lib.Maths.IKRadianMatrix();
            m_CloudMatrix.SetScale(SCALE);
            m_CloudMatrix.SetTrans(inTrans);
            m_CloudMatrix.SetYRotation(0);
            // The shadow model must exist before SetNowState, because SetNewModel reads its model
            // name.
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), NORMAL_KEY);
            m_ShadowModel.SetWorldMatrix(m_CloudMatrix.Create(m_Creator));
            // m_NowState is still null here, so the guard in SetNowState passes and the NORMAL
            // state is created.
            SetNowState(TreeState.NORMAL);

        }
        /// <summary>
        /// ワールド行列の呼びだし
        /// </summary>
        protected override void UpdateWorld()
        {
            m_ShadowModel.SetWorldMatrix(CreateMatrix());

        }
        /// <summary>
        /// 地面だよ
        /// </summary>
        /// <returns></returns>
        public bool IsGround()
        {
            return true;
        }
        /// <summary>
        /// 木は飛ばない（重力で地面に落ちる）
        /// </summary>
        /// <returns></returns>
        public override bool GetIsFly()
        {
            return false;
        }
        /// <summary>
        /// 破棄
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        /// <summary>
        /// 新しいモデルの設定
        /// </summary>
        /// <param name="inFilePath"></param>
        protected void SetNewModel(string inFilePath)
        {
            // The model loads only when the path differs from the current one. A state that uses
            // the same file keeps the existing model and its world matrix.
            if (m_ShadowModel.GetModelName() != inFilePath)
            {
                Logger().Info("TreeChange.FileName" + inFilePath);
                m_ShadowModel = new DrawShadowStatic(m_Device.Graphics(), inFilePath);
                // The new model gets the current world matrix at once, so it appears where the old
                // model was.
                m_ShadowModel.SetWorldMatrix(m_CloudMatrix.Create(m_Creator));
            }
        }
        /// <summary>
        /// 当たり判定を返す
        /// </summary>
        /// <returns></returns>
        public override BoundingSphere GetTransformedSphere()
        {
            return m_ShadowModel.GetTransformedSphere();
        }
        /// <summary>
        /// 行列を返す
        /// </summary>
        /// <returns></returns>
        public Matrix GetMatrix()
        {
            return m_CloudMatrix.Create(m_Creator);
        }
        /// <summary>
        /// ポジションを返す
        /// </summary>
        /// <returns></returns>
        public override Vector3 GetTrans()
        {
            return m_CloudMatrix.GetTrans();
        }
        /// <summary>
        /// 影モデルを返す
        /// </summary>
        /// <returns></returns>
        public DrawShadowStatic GetShadowModel()
        {
            return m_ShadowModel;
        }
        /// <summary>
        /// 木の行動
        /// </summary>
        /// <param name="inTime">ゲーム時間</param>
        /// <param name="inLap">ゲームデバイス</param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The state acts before the model is queued, so a model swapped during the state's
            // Action is the one queued for drawing.
            m_NowState.Action(inTime, inLap);
            inLap.Batch().Add(m_ShadowModel);
        }
        /// <summary>
        /// 判定を判断する。
        /// </summary>
        /// <returns></returns>
        public bool GetIsHit()
        {
            return false;
        }
        /// <summary>
        /// ステートを作ります
        /// </summary>
        /// <param name="inState"></param>
        /// <returns></returns>
        private TreeStateBase Create(TreeState inState)
        {
            // Each TreeState maps to a new state object, and only the fire state also gets the
            // device and the ground hitter. Any other value throws a plain Exception.
            switch (inState)
            {
                case TreeState.NORMAL:
                    return new TreeNormalState(this);
                case TreeState.FIRED:
                    return new TreeFireState(m_Device, m_Creator, this);
                case TreeState.DIING:
                    return new TreeDiingState(this);
                case TreeState.TORNADE:
                    return new TreeTornadeState(this);
                default:
                    throw new Exception();
            }
        }
        /// <summary>
        /// 木の状態を作る
        /// </summary>
        /// <param name="inState"></param>
        public void SetNowState(TreeState inState)
        {
            // Asking for the current state again returns early, so the existing state object is
            // kept rather than recreated.
            if (m_NowState != null &&
                m_NowState.GetState() == inState) return ;
           
            // A fresh state object replaces the old one, and no method is called on the old one.
            m_NowState = Create(inState);
            // The model follows the new state's model file, and SetNewModel skips the reload when
            // the file name is unchanged.
            SetNewModel(m_NowState.GetModelFile());

        }
        /// <summary>
        /// 火が付いた時
        /// </summary>
        public override void OnFire()
        {
            // Hit reactions are delegated, so the effect of a fire, water or tornado hit depends
            // on the current state.
            m_NowState.OnFire();
        }
        /// <summary>
        /// 水タイプの攻撃が当たった時
        /// </summary>
        public override void OnWater()
        {
            m_NowState.OnWater();
        }
        /// <summary>
        /// トルネードタイプの攻撃が当たった時
        /// </summary>
        public override void OnTornade()
        {
            m_NowState.OnTornade();
        }
        /// <summary>
        /// 木の状態を取得
        /// </summary>
        /// <returns></returns>
        public TreeState GetTreeState()
        {
            return m_NowState.GetState();
        }
    }
}
