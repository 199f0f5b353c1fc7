/*
 * Planet type that adds nothing to PlanetObjectBase except returning an empty GetRevObjects list.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.TransformStructures;
using Ixralin.Lib.Asset.Map;

namespace Ixralin.Game.Map.Planet
{
    public class PlanetOther:PlanetObjectBase
    {
        public PlanetOther(GameDevice inInit,GravityCreator inCreator,
            PlanetInMapXML inXML)
            :base(inInit,inCreator,inXML)
        {

        }

        public override System.Collections.Generic.List<IRevObject> GetRevObjects()
        {
            // A new list is created on each call, so a caller adding to it affects no other
            // caller.
            return new System.Collections.Generic.List<IRevObject>();
        }
    }
}
