/*
 * A ground piece of the normal type. Its constructor keeps the model paths and computes an area
 * from the vertices of its model. It reports the Normal ground type and allows trees to be added
 * on it.
 */
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using System;
using Ralbetro.Xna.Graphics.ModelCreator;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Shadow.Objects;
using Callabex.Game;
using System.Linq;

namespace Callabex.Game.Map.Ground {
	public class NormalBackground : GroundBase {
		private const float PERCENT = 0.01f;
		string m_GreenModel;
		float m_Area;
		String m_StartModel;
		GravityCreator m_Creator;

		public NormalBackground(GameDevice inInit, GravityCreator inCreator, GroundInMapXML inBack)
			: base(inInit, inCreator, inBack) {
			m_GreenModel = inBack.FilePath + "_G";
			m_StartModel = inBack.FilePath;
			m_Creator = inCreator;
			// Builds a triangle set from the vertex list that GetModel returns and stores the
			// result of Calc as m_Area.
			Triangles result = new Triangles(GetModel().GetVertexes().ToArray());
			m_Area = result.Calc();
		}

		public override Lib.Asset.Map.GroundType GetGroundType() {
			return GroundType.Normal;
		}

		public override bool IsTreeAdd() {
			return true;
		}
	}
}
