/*
 * Drives the active eruption of a fire mountain. Every frame it registers a fire weather event
 * over an enlarged copy of the mountain's sphere, emits two fire particles, and emits one smoke
 * particle pushed against gravity. After five minutes it asks the mountain to switch to smoke
 * only.
 */
using Microsoft.Xna.Framework;
using System;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Ground.Fire
{
    public class FireMountainFireState : FireMountainStateBase
    {
        /// <summary>
        /// The four-argument constructor takes days, hours, minutes and seconds, so this is five
        /// minutes.
        /// </summary>
        private TimeSpan INTERVAL = new TimeSpan(0, 0, 5, 0);
        private const float MOVE_SCALE = -0.1f;
        private float FIRE_SCALE = 1.3f;

        private FireMountain m_Mountatin;

        private TimeOverChecker m_Checker;
        private GravityCreator m_Creator;
        private int NUM = 2;
        private WeatherEvents.WeatherEventManager m_Weather;

        public FireMountainFireState(GravityCreator inCreator, WeatherEvents.WeatherEventManager inWether, FireMountain inMountain)
        {
            m_Creator = inCreator;
            m_Mountatin = inMountain;
            m_Weather = inWether;
            m_Checker = new TimeOverChecker(INTERVAL);
        }
        
		public override void Action(TimeSpan inTime)
        {
            var sphere = m_Mountatin.GetTransformedSphere();
            // Enlarges the fire zone, so a radius of 10 becomes 13.
            sphere.Radius = sphere.Radius * FIRE_SCALE;
            m_Weather.AddEvent(new WeatherEvents.WeatherEventObject(sphere, m_Mountatin, Weather.WetherEnum.FIRE));
			// The particles below are still emitted on the frame the switch is requested.
			if (m_Checker.Action(inTime))
			{
                m_Mountatin.SetState(FireMountainEnum.SMOKE_ONLY);
			}

            for (int i = 0; i < NUM; i++)
            {
                m_Mountatin.AddFirePerticle(Vector3.Zero);
            }

            var gravity = m_Creator.GetGravityDir(m_Mountatin.GetTrans());
            m_Mountatin.AddSmokePerticle(gravity*-10);
		}
		
		public override void OnFire()
		{
		}
	}
}
