/*
 * A tree on the ground that switches between NORMAL, FIRED, DIING and TORNADE behaviour through a
 * state object. SetNowState builds the state with Create and replaces the shadowed model with the
 * one that state names. As a result, the drawn mesh and the collision sphere both follow the
 * state. Fire, water and tornado events are forwarded to the current state, and each frame Action
 * runs the state before queuing the model for drawing.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Lib.Shadow.Objects;
using Ixralin.Game.Map.Tree.TreeStates;
using Ixralin.Game.Map.Tree;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Tree
{

    /// <summary>
    /// 木オブジェクト
    /// </summary>
    public class TreeObject : IKRadianOnGround
    {
        // 定数
        private    static Vector3   SCALE = new Vector3(1, 1, 1);
        private const  string       NORMAL_KEY      = "Model/Object/TreeNormal";

        private DrawShadowStatic m_ShadowModel;
        private GroundHitter    m_Creator;
        private TreeStateBase m_NowState;
        private GameDevice m_Device;

        public TreeObject(GameDevice inInit,Vector3 inTrans, GroundHitter inCreator)
            : base(inInit, (int)GamePriority.BACKGROUND_DRAW, inTrans, inCreator)
        {
            // m_Device and m_Creator must be assigned before SetNowState runs, because Create and
            // SetNewModel read them.
            m_Device = inInit;
            m_Creator = inCreator;

            // Scale 1, the given position and no Y rotation; the world matrices come from
            // Create(m_Creator) on this matrix.
            m_CloudMatrix = new Ixralin.Lib.Maths.IKRadianMatrix();
            m_CloudMatrix.SetScale(SCALE);
            m_CloudMatrix.SetTrans(inTrans);
            m_CloudMatrix.SetYRotation(0);

            // モデル作成
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), NORMAL_KEY);
            m_ShadowModel.SetWorldMatrix(m_CloudMatrix.Create(m_Creator));
           
            // m_NowState is still null here, so this always builds the NORMAL state and swaps in
            // its model, replacing the one made just above.
            SetNowState(TreeState.NORMAL);
        }

        protected override void UpdateWorld()
        {
            m_ShadowModel.SetWorldMatrix(CreateMatrix());
        }


        public bool IsGround()
        {
            return true;
        }


        #region 透過図形

        public override void Dispose()
        {
            base.Dispose();
        }

        protected void SetNewModel(string inFilePath)
        {
            m_ShadowModel = new DrawShadowStatic(m_Device.Graphics(), inFilePath);
            m_ShadowModel.SetWorldMatrix(m_CloudMatrix.Create(m_Creator));
        }

        #endregion

        public override BoundingSphere GetTransformedSphere()
        {
            // The sphere comes from the current model, so it changes whenever a state change loads
            // a new model.
            return m_ShadowModel.GetTransformedSphere();
        }

        /// <summary>
        /// ワールド行列を返す
        /// </summary>
        public Matrix GetMatrix()
        {
            return m_CloudMatrix.Create(m_Creator);
        }

        public override Vector3 GetTrans()
        {
            return m_CloudMatrix.GetTrans();
        }

        /// <summary>
        /// シャドウモデルを返す
        /// </summary>
        public DrawShadowStatic GetShadowModel()
        {
            return m_ShadowModel;
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The state acts before the model is queued, so a state change made here is drawn with
            // the new model in the same frame.
            m_NowState.Action(inTime, inLap);

            inLap.Batch().Add(m_ShadowModel);
        }

        public bool GetIsHit()
        {
            return false;
        }

        private TreeStateBase Create(TreeState inState)
        {
            switch(inState)
            {
                case TreeState.NORMAL:
                    return new TreeNormalState(this);

                case TreeState.FIRED:
                    return new TreeFireState(m_Device, m_Creator.GetCreator(), this);

                case TreeState.DIING:
                    return new TreeDiingState(this);

                case TreeState.TORNADE:
                    return new TreeTornadeState(this);


                default:
                    // Any TreeState value without a case here throws.
                    throw new Exception();

            }
        }

        public void SetNowState(TreeState inState)
        {
            if (m_NowState != null)
            {
                // Asking for the current state again returns early, keeping the existing state
                // object and model.
                if (m_NowState.GetState() == inState)
                {
                    return;
                }
            }

            // 状態を変化
            m_NowState = Create(inState);

            SetNewModel(m_NowState.GetModelFile());
        }

        public override void OnFire()
        {
            m_NowState.OnFire();
        }

        public override void OnWater()
        {
            m_NowState.OnWater();
        }

        public override void OnTornade()
        {
            m_NowState.OnTornade();
        }

        public TreeState GetTreeState()
        {
            return m_NowState.GetState();
        }
    }
}
