/*
 * Planet placed in the map from PlanetInMapXML. An EzMatrix built from the XML scale, position and
 * rotation drives a static shadow-casting model. A Triangles set built from the model's vertices
 * is used for picking. Update refreshes the world matrix and rebuilds those triangles, and each
 * transform setter calls it. Action also recomputes the world matrix before queuing the model on
 * the frame batch.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralbetro.Xna.Input;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna.Graphics;
using Ralbetro;
using Ralbetro.Xna.Maths.TransformStructures;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Shadow.Objects;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Entity.Creators;

namespace Ixralin.Game.Map.Planet
{
    public abstract class PlanetObjectBase:MaterialBase
    {
        private IGravity m_Creator;
        private PlanetType m_Type;
        private float m_YawRotation;
        /// <summary>
        /// Position from the XML; it stays unchanged when SetTrans later moves the planet.
        /// </summary>
        private Vector3 m_StartTrans;
        private DrawShadowStatic m_ShadowModel;
        private EzMatrix m_EzMatrix;
        private Triangles m_PickingPlane;
        public abstract List<IRevObject> GetRevObjects();

        public PlanetObjectBase(GameDevice inInit, IGravity inCreator,
            PlanetInMapXML inPlanet)
            : base(inInit, (int)GamePriority.BACKGROUND_DRAW)
        {
            m_Creator = inCreator;
            m_EzMatrix=new EzMatrix();
            m_EzMatrix.SetScale(inPlanet.Scale);
            m_EzMatrix.SetTrans(inPlanet.Position);
            m_EzMatrix.SetYawRollPitch(inPlanet.Rotation);
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), inPlanet.FilePath);
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            m_StartTrans = inPlanet.Position;
            m_Type = inPlanet.PlanetType;
            m_YawRotation = 0.0f;
            // Update builds the picking triangles, so GetPickingTriangles works once construction
            // finishes.
            Update();
    }

        public override bool OverGround()
        {
            // Planets always report that they are not over the ground.
            return false;
        }

        public override Vector3 GetTrans()
        {
            return m_EzMatrix.GetTrans();
        }

        public float GetRadius()
        {
            // Radius of the model's transformed bounding sphere.
            return GetTransformedSphere().Radius;
        }

        public string GetModelName()
        {
            return m_ShadowModel.GetModelName();
        }

        public void SetNewModel(string inFilePath)
        {
            Update();
        }

        private void Update()
        {
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            // Rebuilt on each call from the model's current vertex list, replacing the previous
            // set.
            m_PickingPlane = new Triangles(GetVertecies().ToArray());
        }

        public override void SetTrans(Vector3 inTrans)
        {
            m_EzMatrix.SetTrans(inTrans);
            Update();
        }

        public void SetScale(Vector3 inScale)
        {
            m_EzMatrix.SetScale(inScale);
            Update();
        }

        public Vector3 GetScale()
        {
            // Returns the scale last set on the matrix, either from the XML or from SetScale.
            return m_EzMatrix.GetScale();
        }

        public override BoundingSphere GetTransformedSphere()
        {
            return m_ShadowModel.GetTransformedSphere();
        }

        public DrawShadowStatic GetShadowModel()
        {
            return m_ShadowModel;
        }

        public override Triangles GetPickingTriangles()
        {
            // Only reached before Update has run, since Update always assigns a set.
            if (m_PickingPlane == null)
            {
                throw new Exception();
            }
            return m_PickingPlane;

        }

        public List<Vector3> GetVertecies()
        {
            return m_ShadowModel.GetVertexes();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Recomputed every frame so the drawn model follows any change to the EzMatrix.
            m_ShadowModel.SetWorldMatrix(m_EzMatrix.Create());
            inLap.Batch().Add(m_ShadowModel);
        }

        public Vector3 GetStartTrans()
        {
            return m_StartTrans;
        }

        public PlanetType GetPlanetType()
        {
            return m_Type;
        }

        public Vector3 GetCenter()
        {
            // With no loaded model, the matrix translation is used in place of the sphere centre.
            if (m_ShadowModel.GetModel() == null)
            {
                return m_EzMatrix.GetTrans();
            }
            else
            {
                return GetTransformedSphere().Center;
            }
        }
        

        public void SetYawRotation(float inRotation)
        {
            m_YawRotation = inRotation;
        }

        public float GetYawRotation()
        {
            return m_YawRotation;
        }

        /// <summary>
        /// The planet ignores fire, tornado and water effects.
        /// </summary>
        public override void OnFire()
        {

        }

        public override void OnTornade()
        {

        }

        public override void OnWater()
        {

        }


    }
}
