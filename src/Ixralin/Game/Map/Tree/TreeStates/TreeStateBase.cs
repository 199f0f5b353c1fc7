/*
 * Abstract state of a tree. Each subclass reports its TreeState value and a model asset path. The
 * reactions to fire, water and tornado, and the per-frame Action, default to doing nothing, so a
 * subclass overrides only the events it handles.
 */
using System;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Game.Map.Task;
using Ixralin.Game.Map.Utils;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Asset.Model;
using Ixralin.Game.Map.WeatherEvents;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    public abstract class TreeStateBase
    {
        public abstract TreeState GetState();
        public abstract String GetModelFile();

        public TreeStateBase()
        {
        }


        public virtual void OnFire()
        {
        }

        public virtual void OnWater()
        {
        }

        public virtual void OnTornade()
        {
        }


        public virtual void Action(System.TimeSpan inTime, GameDevice inDevice)
        {
        }
    }
}
