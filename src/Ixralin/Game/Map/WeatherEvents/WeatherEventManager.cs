/*
 * First-in, first-out queue of pending weather events. Dequeue on an empty queue throws, so check
 * Count first.
 */
using System.Collections.Generic;

namespace Ixralin.Game.Map.WeatherEvents {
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
	}
}
