using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Shadow.Objects;
using Ralbetro.Xna.Graphics.Batch;

namespace Callabex.Game.Map.Soldier
{
    /// <summary>
    /// 目的物体
    /// </summary>
    public class PurposeObject : GameTaskObject
    {
        /// <summary>
        /// スケール
        /// </summary>
        private static readonly Vector3 SCALE = new Vector3(3,3,3);
        /// <summary>
        /// モデル
        /// </summary>
        private const string MODEL = "StaticModel/Object/SelectGround";

        /// <summary>
        /// 軍隊マネージャー
        /// </summary>
        private SoldierManager m_ArmyManager;

        /// <summary>
        /// 地面ヒット
        /// </summary>
        private GroundHitter m_Hitter;

        /// <summary>
        /// スフィア用マトリク
        /// </summary>
        private IKRadianMatrix m_SphereMatrix;
        /// <summary>
        /// モデル
        /// </summary>
        private DrawStaticModel m_Model;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PurposeObject(GameDevice inDevice, SoldierManager inSoldier , GroundHitter inHitter )
            :base( inSoldier.Device() , (int)GamePriority.PURPOSE_DRAW )
        {
            // Task order 46 goes to the base; the device is taken from the soldier manager, while
            // inDevice is used only for the model's graphics.
            this.m_ArmyManager = inSoldier;
            this.m_Hitter = inHitter;
            m_SphereMatrix = new IKRadianMatrix();
            m_Model = new DrawShadowStatic(inDevice.Graphics(), MODEL);
        }

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            SoldierObject player = m_ArmyManager.GetPlayer();
            Vector3? purposeTrans = player?.GetPurposeTrans();
            // No player, or a player with no target, shows no marker: nothing is batched that frame.
            if (purposeTrans.HasValue)
            {
                // Scale and position are set again each frame, and the matrix is built relative to
                // the earth's centre so the marker sits on the sphere's surface.
                this.m_SphereMatrix.SetScale(SCALE);
                this.m_SphereMatrix.SetTrans(purposeTrans.Value);
                Matrix matrix = this.m_SphereMatrix.Create(m_Hitter.GetEarthCenter());
                m_Model.SetWorldMatrix(matrix);
                inLap.Batch().Add(this.m_Model);
            }
        }
    }
}
