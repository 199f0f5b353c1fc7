/*
 * Holds a picking result together with the object it belongs to, forwarding the plane, hit
 * position and hit length queries to that result and returning the object as stored.
 */
using Ralbetro.Xna.Maths.Picking;
using Microsoft.Xna.Framework;
using Callabex.Lib;


namespace Callabex.Game.Map {
	/// <summary>
	/// Pairs a picking result with the material object that was hit.
	/// </summary>
	public class MyPickingResult {
		private IMaterialBase m_Object;
		private PickingResult m_Result;
		

		/// <summary>
		/// Both arguments are stored as given, with no checks or copying.
		/// </summary>
		public MyPickingResult(PickingResult inResult, IMaterialBase inObject) {
			m_Object = inObject;
			m_Result = inResult;
		}
		public Triangle GetPlane() {
			return m_Result.GetPlane();
		}

		public Microsoft.Xna.Framework.Vector3 GetHitTrans() {
			return m_Result.GetHitTrans();
		}
		public float GetHitLength() {
			return m_Result.GetHitLength();
		}


		public IMaterialBase GetObject() {
			return m_Object;
		}
	}
}
