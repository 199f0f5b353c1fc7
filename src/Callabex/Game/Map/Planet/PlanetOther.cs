/*
 * A planet built entirely by the base class from its map XML, with no revolving objects of its
 * own.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Callabex.Game.Map.Planet
{
    /// <summary>
    /// 惑星描画
    /// </summary>
    public class PlanetOther : PlanetObjectBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit"></param>
        /// <param name="inCreator"></param>
        /// <param name="inXML"></param>
        public PlanetOther(GameDevice inInit, GravityCreator inCreator, Callabex.Lib.Asset.Map.PlanetInMapXML inXML)
            : base(inInit, inCreator , inXML )
        {
        }

        public override List<IRevObject> GetRevObjects()
        {
            // A new empty list on every call, so callers iterating the result find nothing to
            // process.
            return new List<IRevObject>();
        }
    }
}
