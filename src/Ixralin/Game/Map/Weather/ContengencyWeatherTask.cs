/*
 * Every five seconds, replaces the current contingency weather with a new blast weather that
 * carries its own move task. The manager's delete event clears the stored reference when that
 * weather is deleted elsewhere, so SetWeather disposes only a weather this task still holds.
 */
using System;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Task;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Weather
{
    public class ContengencyWeatherTask : GameTaskObject
    {
		
		private GroundHitter m_Hitter;
		private TimeIntervalChecker m_Checker;
		private MyRandom m_Random;
		private PlanetManager m_Planet;
		private WetherManager m_WetherManager;
		private WetherBase m_ThisWether;
		private delegate WetherBase OnCreateDel();

        public ContengencyWeatherTask(GameDevice inInit, PlanetManager inPlanet, WetherManager inWether, GroundHitter inHitter)
            : base(inInit, (int)GamePriority.CONTENGENCY_PLAN)
        {
            this.m_Checker = new TimeIntervalChecker(new TimeSpan(0, 0, 5));
            this.m_Random = new MyRandom();
            this.m_Planet = inPlanet;
            this.m_Hitter = inHitter;
			this.m_WetherManager = inWether;
			// When the manager deletes this weather the reference is cleared, so an already deleted
			// weather is not disposed again.
			this.m_WetherManager.AddDeleteEvent(OnDispose);
        }
		private void OnDispose(WetherBase inWether)
		{
			if (inWether == this.m_ThisWether)
			{
				this.m_ThisWether = null;
			}
		}
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			if (this.m_Checker.Action(inTime))
			{
				SetWeather(GetRandomWeather());
			}
		}
		
		private WetherBase GetRandomWeather()
		{
			// The new weather gets a ContengencyWeatherMoveTask as a child, so its movement is
			// handled by that task.
			WetherBase wether = m_WetherManager.Create(WetherEnum.BLAST);
			wether.AddChildTask(new ContengencyWeatherMoveTask(Init(), m_Planet, m_Hitter, wether));
			return wether;
		}

		private void SetWeather(WetherBase inWeather)
		{
			// The previous weather is disposed before the new one is stored and played, so this
			// task keeps only one weather active.
			if (m_ThisWether != null)
			{
				this.m_ThisWether.Dispose();
			}
			m_ThisWether = inWeather;
			this.m_ThisWether.Play();
		}
    }
}
