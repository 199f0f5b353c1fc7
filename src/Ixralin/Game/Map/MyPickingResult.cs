using Ralbetro.Xna.Maths.Picking;
using Microsoft.Xna.Framework;


namespace Ixralin.Game.Map {
	/// <summary>
	/// Pairs a picking result with the material object that was hit.
	/// </summary>
	public class MyPickingResult {
		private MaterialBase m_Object;
		private PickingResult m_Result;
		

		public MyPickingResult(PickingResult inResult, MaterialBase inObject) {
			m_Object = inObject;
			m_Result = inResult;
		}
		public Ralbetro.Xna.Maths.Picking.Triangle GetPlane() {
			return m_Result.GetPlane();
		}

		public Microsoft.Xna.Framework.Vector3 GetHitTrans() {
			return m_Result.GetHitTrans();
		}
		public float GetHitLength() {
			return m_Result.GetHitLength();
		}


		public MaterialBase GetObject() {
			return m_Object;
		}
	}
}
