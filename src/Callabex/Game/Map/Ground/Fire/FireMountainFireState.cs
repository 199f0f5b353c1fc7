/*
 * Drives a burning fire mountain frame by frame: it emits fire and smoke particles, raises thunder
 * weather events around the mountain at intervals, and after a fixed time switches the mountain to
 * smoke only. The two checkers keep timing state between calls, so one instance is fed each frame
 * of the burning phase.
 */
using System;
using Callabex.Game.Map.WeatherEvents;
using Callabex.Game.Map.Weather;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;

namespace Callabex.Game.Map.Ground.Fire
{
    public class FireMountainFireState : FireMountainStateBase
    {
        private const float FIRE_SCALE = 1.3f;
        private const float MOVE_SCALE = -0.1f;
        /// <summary>
        /// Ten seconds; passed to the finish checker that ends the burning phase.
        /// </summary>
        private static readonly TimeSpan INTERVAL = new TimeSpan(0,0,10);
        private FireMountain m_Mountatin;
        private GravityCreator m_Creator;
        private WeatherEventManager m_Weather;
        private TimeOverChecker m_FinishChecker;
        private TimeIntervalChecker m_FireEventChecker;
        private int NUM = 2; 
        public FireMountainFireState(GravityCreator inCreator, WeatherEventManager inWether, FireMountain inMountain)
        {
            m_Creator = inCreator;
            m_Mountatin = inMountain;
            m_Weather = inWether;
            m_FinishChecker = new TimeOverChecker(INTERVAL);
            m_FireEventChecker = new TimeIntervalChecker(new TimeSpan(0,0,3));
        }
        public override void Action(TimeSpan inTime)
        {
            BoundingSphere sphere = m_Mountatin.GetTransformedSphere();
            // BoundingSphere is a struct, so only this local copy grows: a radius of 10 becomes 13
            // for the thunder event, while the mountain's own sphere is unchanged.
            sphere.Radius *= FIRE_SCALE;
            if (m_FireEventChecker.Action(inTime))
            {
                m_Weather.AddEvent(new WeatherEventObject(sphere, m_Mountatin, WetherEnum.THUNDER));
            }
            // Switching state does not return early, so particles are still emitted on the frame
            // the burning phase ends.
            if (m_FinishChecker.Action(inTime)) { m_Mountatin.SetState(FireMountainEnum.SMOKE_ONLY); }
            for (int i = 0; i < NUM; i++)
            {
                m_Mountatin.AddFirePerticle(Vector3.Zero);
            }
            // Smoke gets the gravity direction at the mountain scaled by -10, so its motion points
            // away from the ground.
            Vector3 dir = m_Creator.GetGravityDir(m_Mountatin.GetTrans());
            m_Mountatin.AddSmokePerticle(dir * -10);
        }
        public override void OnFire()
        {
        }
    }
}
