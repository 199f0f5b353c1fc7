/*
 * Moves every cloud each frame. It blends the cloud's start and end angles by a weight derived
 * from the cloud's accumulated time and MOVE_TIME, which is three seconds. The blended angle is
 * turned into a position, projected onto the ground, and the cloud is placed 20 units off the hit
 * point.
 */
using System;

using Ralbetro.Designe.Task;
using Callabex.Lib.Maths;
using Callabex.Game.Map.Cloud;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Weather;
using Callabex.Game.Map.Planet;
using Callabex.Game;

namespace Callabex.Game.Map.Task {

	public class CloudMoveTask : GameTaskObject {

		static readonly TimeSpan MOVE_TIME = new TimeSpan(0, 0, 3);
		private CloudManager m_Cloud;
		private GroundHitter m_Hitter;
		private PlanetManager m_Planet;

		public CloudMoveTask(GameDevice inInit, CloudManager inCloud, GroundHitter inHitter, PlanetManager inPlanet) 
			: base(inInit, (int)GameOrder.CLOUD) 
		{
			m_Cloud = inCloud;
			m_Hitter = inHitter;
			m_Planet = inPlanet;
		}

		public override void Action(TimeSpan inTime, GameDevice inObject) {
			foreach(CloudObject cloud in m_Cloud.Gets()) {
				TimeSpan elapsed = cloud.AddTime(inTime);
				float amount = TimeSpanHelper.CalcAmaount(elapsed, MOVE_TIME);

				YawRollPitch start = cloud.GetStart();
				YawRollPitch end = cloud.GetEnd();
				YawRollPitch angle = YawRollPitch.Lerp(start, end, amount);
				Microsoft.Xna.Framework.Vector3 cloudPos = cloud.CalcPos(angle);
				MyPickingResult hitPos = m_Hitter.GroundHit(true, false, cloudPos);
				// When no ground is hit at the blended position, the cloud keeps its previous
				// position for this frame, and the loop moves on to the next cloud.
				if (hitPos == null) {
					continue;
				}
				Microsoft.Xna.Framework.Vector3 setPos = m_Hitter.CalcAddPos(hitPos.GetHitTrans(), 20);

				cloud.SetTrans(setPos);
			}
		}
	}
}
