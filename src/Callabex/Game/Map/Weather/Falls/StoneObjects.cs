/*
 * The stone kind of falling weather object: construction is left to FallObjects, GetWetherEnum
 * identifies it as STONE, and CreateModel supplies the drawing for each falling object.
 */
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Lib.Maths;
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.WeatherEvents;
using Callabex.Lib.Shadow.Objects;

namespace Callabex.Game.Map.Weather.Falls
{
    /// <summary>
    /// 石たち
    /// </summary>
    public class StoneObjects : FallObjects
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inPlanet"></param>
        /// <param name="inVertex"></param>
        public StoneObjects(PlanetManager inPlanet, GroundHitter inHitter, WeatherEventManager inWeather , DrawVertexBuffer3D inVertex )
            : base(inPlanet , inHitter , inWeather, inVertex)
        {
        }

        public override WetherEnum GetWetherEnum()
        {
            return WetherEnum.STONE;
        }
        public override IDraw3D CreateModel(GameDevice inDevice, DrawVertexBuffer3D inVertex)
        {
            // Every call builds a new DrawShadowStatic from the stone model path rather than
            // reusing one.
            return new DrawShadowStatic(inDevice.Graphics(),
                "StaticModel/Object/Stone2");
        }
    }
}
