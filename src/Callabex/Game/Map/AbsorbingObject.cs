/*
 * Animates a model flying from its start position to a soldier over one second, then disposes
 * itself. Each Action call adds the model to the shared batch and accumulates elapsed time. It
 * turns that time into an amount with TimeSpanHelper.CalcAmaount and interpolates from the fixed
 * start to the soldier's position read that frame, so a moving soldier is followed. UpdateWorld
 * pushes the resulting world matrix into the model.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Ralbetro.Maths;
using Callabex.Lib.Asset.Map;
using Callabex.Game.Map.Weather;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Planet;
using Callabex.Lib.Maths;
using Ralbetro.IO.Time;

using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Ralbetro;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Cloud;
using Ralbetro.Maths;
using Callabex.Lib.Asset.Soldier;
using Callabex.Lib.Shadow;
using Callabex.Game.Map.Soldier.AI;

namespace Callabex.Game.Map
{
    #region -- AbsorbingObject --
    public class AbsorbingObject : IKRadianOnGround
    {
        #region -- 変数 --
        private IDraw3D m_Model;
        private SoldierObject m_Soldier;
        private Vector3 m_StartTrans;
        private TimeSpan m_ThisTime;
        /// <summary>
        /// Length of the flight.
        /// </summary>
        private static TimeSpan MAX_TIME = new TimeSpan(0,0,1);
        #endregion

        #region -- 公開関数 --
        public AbsorbingObject(Soldier.SoldierObject soldier,GameDevice inDevice,GroundHitter inHitter,
            Vector3 inTrans,IDraw3D inModel,float inRotation)
            : base(inDevice, 1, inTrans, inHitter)
        {
            m_StartTrans = inTrans;
            m_Model = inModel;
            m_Soldier = soldier;
            SetRotation(inRotation);
        }
        protected override void UpdateWorld()
        {
            m_Model.SetWorldMatrix(CreateMatrix());
        }
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            inObject.Batch().Add(m_Model);
            Vector3 l_StartTrans = m_StartTrans;
            Vector3 l_EndTrans = m_Soldier.GetTrans();
            m_ThisTime += inTime;
            float l_Amount = TimeSpanHelper.CalcAmaount(m_ThisTime, MAX_TIME);
            // Vector3.Lerp gives the start at amount 0, the soldier at 1 and the midpoint at 0.5.
            Vector3 l_NowTrans = Vector3.Lerp(l_StartTrans, l_EndTrans, l_Amount);
            SetTrans(l_NowTrans);
            // Strictly greater, so a frame at exactly one second does not dispose; the first frame
            // past it still adds and moves the model before Dispose.
            if (m_ThisTime > MAX_TIME)
            {
                Dispose();
            }
        }
        public override BoundingSphere GetTransformedSphere()
        {
            return m_Model.GetTransformedSphere();
        }
        #endregion
    }
    #endregion
}
