/*
 * The idle state of a FireMountain: Action does nothing each step, and OnFire switches the
 * mountain it was created for to the FIRE state.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Ground.Fire
{
    public class FireMountainRestState : FireMountainStateBase
    {
        private FireMountain m_Mountain;

        public FireMountainRestState(FireMountain inMountain)
        {
            m_Mountain = inMountain;
        }
        public override void Action(TimeSpan inTime)
        {
            // なにもしないよ
        }
        public override void OnFire()
        {
            m_Mountain.SetState(FireMountainEnum.FIRE);
        }
    }
}
