/*
 * Scenery stone drawn with a shadow-casting static model. Each Action resets the scale to 5,
 * builds the world matrix from the elapsed time and the gravity source's earth center, and queues
 * the model into the device batch. SetTrans places the stone.
 */
using System;
using Ixralin.Game;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Objects;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths;
namespace Ixralin.Game.Map.Planet {
	public class EarthStone : GameTaskObject {
		const string STONE_MODEL = "Model/Object/Stone2";
		private DrawShadowStatic m_Static;
		private static Vector3 SCALE = new Vector3(5, 5, 5);
		private StoneMatrix m_Sphere;
		private IGravity m_Creator;

		public EarthStone(GameDevice inInit, IGravity inCreator) : base(inInit, 1) {
			m_Sphere = new StoneMatrix();
			m_Creator = inCreator;
			m_Static = new DrawShadowStatic(inInit.Graphics(), STONE_MODEL);
		}
		public void SetTrans(Vector3 inTrans) {
			m_Sphere.SetTrans(inTrans);

		}
		public override void Action(System.TimeSpan inTime, GameDevice inObject) {
			base.Action(inTime, inObject);
			// The scale is applied again every frame, just before the world matrix is built.
			m_Sphere.SetScale(SCALE);
			m_Static.SetWorldMatrix(m_Sphere.Create(inTime, m_Creator.GetEarthCenter()));
			inObject.Batch().Add(m_Static);

		}

	}
}
