/*
 * A first-in, first-out queue of weather events: AddEvent appends an event and Dequeue removes the
 * oldest. Dequeue on an empty queue throws InvalidOperationException, as Queue does, so Count
 * should be checked first.
 */
using System.Collections.Generic;
using Callabex.Game;

namespace Callabex.Game.Map.WeatherEvents {
	public class WeatherEventManager {
		private Queue<WeatherEventObject> m_Objects;

		public WeatherEventManager() {
			m_Objects = new Queue<WeatherEventObject>();
		}

		public int Count() {
			return m_Objects.Count;
		}

		public void AddEvent(WeatherEventObject inWether) {
			m_Objects.Enqueue(inWether);
		}

		public WeatherEventObject Dequeue() {
			return m_Objects.Dequeue();
		}

		public void Clear() {
			m_Objects.Clear();
		}

		public override string ToString() {
			return "Num = " + m_Objects.Count;
		}
	}
}
