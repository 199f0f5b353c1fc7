/*
 * Base for FireMountain states: each state must define Action per time step, while OnFire does
 * nothing unless a state overrides it.
 */
using System;
using Ralbetro.CBase;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Ground.Fire
{
    public abstract class FireMountainStateBase
    {
        public abstract void Action(TimeSpan inTime);

        // 爆発する
        public virtual void OnFire()
        {
        }
    }
}
