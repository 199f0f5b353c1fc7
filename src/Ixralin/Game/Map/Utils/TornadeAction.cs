/*
 * One-second motion helper. The constructor fixes a start point and an end point in the space of
 * the start matrix. The end point is (10,10,10) rotated around Y by a random angle. Action returns
 * a moved position until the interval is over, then returns null.
 */
using System;
using Ralbetro.IO.Time;
using Ralbetro.Maths;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Utils {
	public class TornadeAction {
		private TimeOverChecker m_Over;
		private Matrix m_StartMatrix;
		private Vector3 m_StartPos;
		private Vector3 m_EndPos;

		static readonly Vector3 START_POS = new Vector3(0, 0, 0);
		static readonly Vector3 END_POS = new Vector3(10, 10, 10);
		static readonly TimeSpan INTERVAL = new TimeSpan(0,0,1);

		public TornadeAction(Matrix inStartMatrix) {
			m_StartMatrix = inStartMatrix;
			m_Over = new TimeOverChecker(INTERVAL);

			m_StartPos = Vector3.Transform(START_POS, inStartMatrix);
			m_EndPos = Vector3.Transform(GetEndTrans(), inStartMatrix);
		}
		private Vector3 GetEndTrans() {
			var random = new MyRandom();
			// The angle comes from MyRandom with the bounds 0 and 360 degrees, given in radians.
			var angle = random.DoubleArray(0, MathHelper.ToRadians(360));
			Matrix rotation = Matrix.CreateRotationY(angle);
			return Vector3.Transform(END_POS, rotation);
		}

		public Vector3? Action(TimeSpan inTime, Vector3 inThisTrans) {
			if (m_Over.Action(inTime)) {
				return null;
			}
			// The offset is added to the caller's current position rather than to the start point.
			// For example, an amount of 0.5 moves it by half of the end-minus-start vector.
			float amount = TimeSpanHelper.CalcAmaount(inTime, INTERVAL);
			var move = m_EndPos - m_StartPos;
			return inThisTrans + move * amount;
		}
	}
}
