/*
 * Base for ground pieces on the map. It places one static shadowed model from a background entry
 * and keeps the model's world matrix in step with the gravity creator. It also exposes triangles
 * built from the model's vertices for picking. The constructor and SetNewModel both load a model,
 * set its world matrix and rebuild the picking triangles, so the model and picking data change
 * together. Each frame Action only queues the model for drawing, and fire, tornado and water have
 * no effect on ground.
 */
using System;
using Ixralin.Game.Map.Task;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Efect;
using Ixralin.Lib.Shadow.Objects;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Maths.Intersection;
using Ralbetro.Xna.Maths.Picking;

namespace Ixralin.Game.Map.Ground
{
    public abstract  class GroundBase : MaterialBase
    {
		private const Int32 DEPTH = 37;
		
		private DrawShadowStatic m_ShadowModel;
		private IKRadianMatrix m_SphereMatrix;
		private Triangles m_PickingPlane;
		private GravityCreator m_Creator;
		 
		public abstract Boolean IsTreeAdd();

        public GroundBase(GameDevice inInit, GravityCreator inCreator, BackGroundInMapXML inBack)
            : base(inInit, DEPTH)
        {   
			m_Creator = inCreator;
			m_SphereMatrix = new IKRadianMatrix();
			m_SphereMatrix.SetScale(inBack.Scale);
			m_SphereMatrix.SetTrans(inBack.Position);
			m_SphereMatrix.SetYRotation(inBack.yRotation);
			m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), inBack.FilePath);
			m_ShadowModel.SetWorldMatrix(m_SphereMatrix.Create(inCreator));
			m_PickingPlane  = new Triangles(m_ShadowModel.GetVertexes().ToArray());
        }
		public DrawShadowStatic GetModel()
		{
			return this.m_ShadowModel;
		}
		public override void SetTrans(Vector3 inTrans)
		{
			// Only the matrix changes here, so the model's world matrix is rebuilt right after and
			// drawing follows the new position.
			this.m_SphereMatrix.SetTrans(inTrans);
			m_ShadowModel.SetWorldMatrix(this.m_SphereMatrix.Create(this.m_Creator));
		}
		public override Boolean OverGround()
		{
			return true;
		}

        public override void Dispose()
        {
            base.Dispose();
        }

		protected void SetNewModel(String inFilePath)
		{
			// Reloading is skipped when the requested path matches the current model name, so
			// repeated calls with the same file keep the existing model and picking triangles.
			if (this.m_ShadowModel.GetModelName() != inFilePath)
			{
				this.m_ShadowModel = new DrawShadowStatic(this.Graphics(), inFilePath);
				this.m_ShadowModel.SetWorldMatrix(this.m_SphereMatrix.Create(this.m_Creator.GetEarthCenter()));
				this.m_PickingPlane = new Triangles(this.m_ShadowModel.GetVertexes().ToArray());
			}
		}

		public override BoundingSphere GetTransformedSphere()
		{
			return m_ShadowModel.GetTransformedSphere();
		}
		public Matrix GetMatrix()
		{
			return this.m_SphereMatrix.Create(this.m_Creator);
		}

		public override Vector3 GetTrans()
		{
			return this.m_SphereMatrix.GetTrans();
		}
		public DrawShadowStatic GetShadowModel()
		{
			return this.m_ShadowModel;
		}

		public override Triangles GetPickingTriangles()
		{
			// Callers get an exception instead of a null set of triangles.
			if (this.m_PickingPlane == null)
			{
				throw new Exception();
			}
			return this.m_PickingPlane;
		}

		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			inLap.Batch().Add(this.m_ShadowModel);
		}
        public override void OnFire()
        {
        }

        public override void OnTornade()
        {
        }

        public override void OnWater()
        {
        }

		public virtual Boolean GetIsHit()
		{
			return true;
		}
	}
}
