/*
 * Places a static shadowed model at a fixed distance from the earth center along a given
 * direction. Action recomputes that position every frame, rebuilds the world matrix from it, and
 * then queues the model to the batch.
 */
using System;

using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Batch;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna;
using Callabex.Lib.Shadow;
using Callabex.Lib.Shadow.Objects;
using Callabex.Lib.Maths;
using Callabex.Game;

namespace Callabex.Game.Map.Planet {

	public class DirectionObject : IKRadianOnGround{
		private const float ADD_LENGTH = 40;
		private GroundHitter m_Hitter;
		private Vector3 m_Direction;
		private DrawShadowStatic m_StaticModel;
		private IKRadianMatrix m_SphereMatrix;

		public DirectionObject(GroundHitter inCreator, String inModel, Vector3 inDirection, PlanetObjectBase inEarth) 
			: base(inEarth.Device(), (int)GameOrder.PLANET, CalcTrans(inCreator, inDirection), inCreator) 
		{
			m_Hitter = inCreator;
			m_Direction = inDirection;
			m_SphereMatrix = new IKRadianMatrix();
			m_StaticModel = new DrawShadowStatic(
				inEarth.Device().Graphics(), inModel);
		}

		/// <summary>
		/// The position is the direction scaled by 40 plus the earth center. For example, direction
		/// (0, 1, 0) with center (10, 0, 0) gives (10, 40, 0). A direction longer than unit length
		/// moves the model farther out by the same factor.
		/// </summary>
		private static Vector3 CalcTrans(GroundHitter inHitter, Vector3 inDirection) {
			return inDirection * ADD_LENGTH + inHitter.GetEarthCenter();
		}

		protected override void UpdateWorld() {
			m_StaticModel.SetWorldMatrix(CreateMatrix());
		}

		public override void Action(TimeSpan inTime, GameDevice inLap) {
			SetTrans(CalcTrans(m_Hitter, m_Direction));
			UpdateWorld();
			inLap.Batch().Add(m_StaticModel);
		}

		public override Microsoft.Xna.Framework.BoundingSphere GetTransformedSphere() {
			return m_StaticModel.GetTransformedSphere();
		}
	}
}
