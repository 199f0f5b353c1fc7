/*
 * Abstract base for ground objects whose position, facing and scale are held in an
 * IKDirectionMatrix and whose up vector comes from the ground triangle under them. SetTrans probes
 * the ground to refresh that triangle and notify the object that was hit, and most setters rebuild
 * the world transform afterwards.
 */
using System;
using Callabex.Game.Map.Base;
using Callabex.Lib;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;

namespace Callabex.Game.Map
{
    public abstract class IKDirectionOnGround : GroundItemBase
    {
        IKDirectionMatrix m_SoldierMatrix;
        Triangle m_OnTriangle;

        /// <summary>
        /// Optional target point; null means no target.
        /// </summary>
        Vector3? m_Purpose;
        public IKDirectionOnGround(GameDevice inInit, int inPriority, Vector3 inTrans, GroundHitter inCretor)
            :base(inCretor,inInit,inPriority)
        {
            m_SoldierMatrix = new IKDirectionMatrix();
            // Sets the matrix directly instead of calling the SetTrans override, so no ground
            // probe runs and m_OnTriangle stays null until the first SetTrans call.
            m_SoldierMatrix.SetTrans(inTrans);
        }
        public Vector3 GetPurposeDir() { return m_SoldierMatrix.GetPurposeDir(); }
        public void SetPurposeTrans(Vector3? inTrans)
        {
            m_Purpose = inTrans;
            // A null target leaves the current facing as it was; unlike SetPurposeDir, this path
            // does not call UpdateWorld.
            if (m_Purpose.HasValue)
            {
                Vector3 nextDir = Vector3.Normalize(m_Purpose.Value - GetTrans());
                m_SoldierMatrix.SetPurposeDir(nextDir);
            }
        }
        public void SetScale(Vector3 inScale)
        {
            m_SoldierMatrix.SetScale(inScale);
            UpdateWorld();
        }
        public void SetPurposeDir(Vector3 inDir)
        {
            m_SoldierMatrix.SetPurposeDir(inDir);
            UpdateWorld();
        }
        public Vector3? GetPurposeTrans() { return m_Purpose; }
        public override void SetTrans(Vector3 inTrans)
        {
            m_SoldierMatrix.SetTrans(inTrans);
            MyPickingResult result = m_Creator.GroundHit(true, true, inTrans);
            if (result != null)
            {
                m_OnTriangle = result.GetPlane();
                result.GetObject().OnOver(this); 
            }
            UpdateWorld();
        }
        public Matrix GetRoll() { return m_SoldierMatrix.GetRollMatrix(); }
        protected virtual Matrix CreateMatrix() {
            return m_SoldierMatrix.Create(GetNormal()); 
        }
        public Vector3 GetNormal()
        {
            // Before any ground hit, up is the opposite of gravity at the current position.
            if (m_OnTriangle == null) { return -m_Creator.GetGravityDir(GetTrans()); }
            return -m_OnTriangle.Normal();
        }
        public override Vector3 GetTrans(){
            return m_SoldierMatrix.GetTrans(); 
        }
    }
}
