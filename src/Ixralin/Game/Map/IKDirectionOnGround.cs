/*
 * Base for map objects that stand on ground. Position and facing live in an IKDirectionMatrix.
 * Each new position is sent to the GroundHitter to find the triangle underneath. That triangle's
 * negated normal, or the negated gravity direction, is the up vector for the world matrix.
 * Subclasses implement UpdateWorld, which SetTrans calls after the ground has been sampled.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro;
using Ixralin.Lib.Maths;

namespace Ixralin.Game.Map
{
    public abstract class IKDirectionOnGround:MaterialBase
    {
        private IKDirectionMatrix m_SoldierMatrix;
        private Triangle m_OnTriangle;
        /// <summary>
        /// Null until a target position is set; SetPurposeDir changes the facing without touching
        /// it.
        /// </summary>
        private Vector3? m_Purpose;
        private GroundHitter m_Creator;
        public IKDirectionOnGround(GameDevice inInit, int inPriority,
            Vector3 inTrans, GroundHitter inCretor) :
            base(inInit, inPriority)
        {
            m_SoldierMatrix = new IKDirectionMatrix();
            m_SoldierMatrix.SetTrans(inTrans);
            m_Creator = inCretor;
        }

        public Vector3 GetPurposeDir()
        {
            return m_SoldierMatrix.GetPurposeDir();
        }

        public void SetPurposeTrans(Vector3? inTrans)
        {
            m_Purpose = inTrans;
            if(m_Purpose.HasValue){
                // The facing points from the current position toward the target, normalized to
                // unit length.
                Vector3 nextDir = Vector3.Normalize(m_Purpose.Value-GetTrans());
                m_SoldierMatrix.SetPurposeDir(nextDir);
            }
        }

        public void SetPurposeDir(Vector3 inDir)
        {
            m_SoldierMatrix.SetPurposeDir(inDir);
        }

        public Vector3? GetPurposeTrans()
        {
            return m_Purpose;
        }

        protected abstract void UpdateWorld();

        public override void SetTrans(Vector3 inTrans)
        {
            m_SoldierMatrix.SetTrans(inTrans);
            MyPickingResult result = m_Creator.GroundHit(true, true, inTrans);
            // A miss keeps the previous triangle, so the up vector follows the last surface found.
            // UpdateWorld runs afterwards, so it sees the new triangle.
            if (result != null)
            {
                m_OnTriangle = result.GetPlane();
            }
            UpdateWorld();
        }

        public Matrix GetRoll()
        {
            return m_SoldierMatrix.GetRollMatrix();
        }

        protected Matrix CreateMatrix()
        {
            return m_SoldierMatrix.Create(GetNormal());
        }

        /// <summary>
        /// 上方向
        /// </summary>
        /// <returns></returns>
        public Vector3 GetNormal()
        {
            // Before any ground hit, the up vector is the negated gravity direction at the current
            // position.
            if (m_OnTriangle == null)
            {
                return -m_Creator.GetGravityDir(GetTrans());
            }
            return -m_OnTriangle.Normal();
        }

        public override Vector3 GetTrans()
        {
            return m_SoldierMatrix.GetTrans();
        }

    }
}
