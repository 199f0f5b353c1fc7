/*
 * Drives a fire mountain after its eruption: unlike the fire state, Action only emits one smoke
 * particle per frame against gravity, and never registers weather events or changes state itself.
 */
using Microsoft.Xna.Framework;
using System;

namespace Ixralin.Game.Map.Ground.Fire
{
    public class FireMountainSmokeState : FireMountainStateBase
    {
        private FireMountain m_Mountatin;
        private GravityCreator m_Creator;

        public FireMountainSmokeState(GravityCreator inCreator, FireMountain inMountain)
        {
            m_Mountatin = inMountain;
            m_Creator = inCreator;
        }
		
		public override void Action(TimeSpan inTime)
		{
            var gravity = m_Creator.GetGravityDir(m_Mountatin.GetTrans());
            m_Mountatin.AddSmokePerticle(gravity * -10);
        }
		
		public override void OnFire()
		{
		}
	}
}
