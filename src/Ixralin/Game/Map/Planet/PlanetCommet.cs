/*
 * A planet object for a comet: the constructor sets up a smoke particle model, GetRevObjects
 * reports no revolving objects, and Action is overridden with an empty body without calling the
 * base Action.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ixralin.Lib.Asset.Map;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;

namespace Ixralin.Game.Map.Planet
{
    public class PlanetCommet : PlanetObjectBase
    {
        private const float MOVE_SCALE = -30f;

        // パーティクル
        private const string PERTICLE = "Perticle/CommetSmoke";

        // パーティクル
        private DrawPerticleModel m_Perticle;

        private GravityCreator m_Creator;

        public PlanetCommet(GameDevice inInit, GravityCreator inCreator, PlanetInMapXML inXML)
            : base(inInit, inCreator, inXML)
        {
            m_Creator = inCreator;

            m_Perticle = new DrawPerticleModel(inInit.Graphics(), PERTICLE);
        }
        /// <summary>
        /// A new empty list on every call, so callers never share it.
        /// </summary>
        public override List<IRevObject> GetRevObjects()
        {
            return new List<IRevObject>();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
        }
    }
}
