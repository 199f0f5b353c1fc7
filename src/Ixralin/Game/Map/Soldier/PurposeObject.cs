/*
 * Draws a ground-selection marker at the player's purpose position on every Action. The task asks
 * the soldier manager for the player. When the player reports a purpose position, it scales the
 * marker by three, sets it at that position, builds the world matrix using the earth centre from
 * the ground hitter, and adds the model to the device batch. When there is no purpose position,
 * nothing is added, so the marker is absent for that frame. The model is loaded once in the
 * constructor and reused, with only its world matrix changing.
 */
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Stopwatch = System.Diagnostics.Stopwatch;
using System;
using Ralbetro.Xna.Graphics.Model3Ds.Scene.Device;
using Ralbetro.Xna.Graphics.Batch;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Designe;
using Ralbetro.Xna.Graphics.Model3Ds.Scene;
using Ixralin.Lib.Audios;

namespace Ixralin.Game.Map.Soldier
{
    //-----------------------------------------------------
    /// <summary>
    /// プレイヤーの行動オブジェクト
    /// </summary>
    //-----------------------------------------------------
    public class PurposeObject : GameTaskObject
    {
        private const string MODEL = "Model/Object/SelectGround";
        private static readonly Vector3 SCALE = new Vector3(3, 3, 3);

        private SoldierManager m_ArmyManager;
        private GroundHitter m_Hitter;

        private DrawStaticModel m_Model;
        private IKRadianMatrix m_SphereMatrix;

        //-------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //-------------------------------------------------------------------
        public PurposeObject(GameDevice inDevice, SoldierManager inSoldier, GroundHitter inHitter):
            base(inSoldier.Init(), (int)GamePriority.PURPOSE_DRAW)
        {
            m_ArmyManager = inSoldier;
            m_Hitter = inHitter;
            m_SphereMatrix = new IKRadianMatrix();

            m_Model = new Ixralin.Lib.Shadow.Objects.DrawShadowStatic(inDevice.Graphics(), MODEL);
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// 行動
        /// </summary>
        //-------------------------------------------------------------------
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            SoldierBase player = m_ArmyManager.GetPlayer();
            Vector3? purposeTrans = player.GetPurposeTrans();
            // A null purpose means nothing is queued, so the marker is not drawn on this Action.
            if (purposeTrans != null)
            {
                m_SphereMatrix.SetScale(SCALE);
                m_SphereMatrix.SetTrans(purposeTrans.Value);

                // Create combines the scale and translation set just above with the earth centre
                // supplied by the ground hitter.
                Matrix matrix = m_SphereMatrix.Create(m_Hitter.GetEarthCenter());
                m_Model.SetWorldMatrix(matrix);

                // The model must be added to the batch again on every Action to be drawn.
                inLap.Batch().Add(m_Model);
            }
        }
    }
}
