/*
 * Resting state of a fire mountain: Action does nothing each frame, and OnFire switches its
 * mountain to the FIRE state.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Ground.Fire
{
	public class FireMountainRestState : FireMountainStateBase
	{
		private FireMountain m_Mountain;

		public FireMountainRestState(FireMountain inMountain)
		{
			m_Mountain = inMountain;
		}

		public override void Action(TimeSpan inTime) { }

		public override void OnFire()
		{
			m_Mountain.SetState(FireMountainEnum.FIRE);
		}
	}
}
