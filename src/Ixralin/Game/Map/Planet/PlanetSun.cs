/*
 * A sun planet that draws a light flare in place of the base planet's Action, pointing the flare
 * along a fixed direction every frame and reporting no revolving objects.
 */
using System.Collections.Generic;
using Ixralin.Game.Map.Task;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Efect;
using Ixralin.Lib.Shadow.Objects;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Flare;

namespace Ixralin.Game.Map.Planet
{
    public class PlanetSun : PlanetObjectBase
    {
		DrawFlareBase m_Flare;
		private GravityCreator m_Creator;

        public PlanetSun(GameDevice inInit, GravityCreator inCreator, PlanetInMapXML inXML)
            : base(inInit, inCreator, inXML)
        {
			m_Flare = new DrawLightFlare(inInit.Graphics());
			m_Creator = inCreator;
        }

        public override void Action( System.TimeSpan inTime, GameDevice inLap)
        {
			// Normalised, (1, -1, 1) becomes about (0.577, -0.577, 0.577), a unit vector with a
			// downward component.
			Vector3 l_Direction = new Vector3(1, -1, 1);
			m_Flare.SetLightDirection(Vector3.Normalize(l_Direction));
			inLap.Batch().Add(m_Flare);
        }

        public override List<IRevObject> GetRevObjects()
        {
			// A new empty list is returned on each call.
			List<IRevObject> list = new List<IRevObject>();

			return list;
        }
    }
}
