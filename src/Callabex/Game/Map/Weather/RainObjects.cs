/*
 * Rain version of the falling-object system: it supplies only the RAIN weather kind and a
 * constrained billboard over the given vertex buffer, and leaves the falling behaviour to
 * FallObjects.
 */
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.WeatherEvents;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;


namespace Callabex.Game.Map.Weather
{
    public class RainObjects : Falls.FallObjects
    {
        private static readonly Vector3 SCALE = new Vector3(1, 1, 1);
        public RainObjects(PlanetManager inPlanet, GroundHitter inHitter,WeatherEventManager inWeather, DrawVertexBuffer3D inVertex)
            :base(inPlanet,inHitter,inWeather,inVertex)
        {
        }
        public override WetherEnum GetWetherEnum() { return WetherEnum.RAIN; }
        public override IDraw3D CreateModel(GameDevice inDevice, DrawVertexBuffer3D inVertex)
        {
            // Each call creates a new billboard over the vertex buffer that is passed in.
            return new DrawConsraineBillboard(inVertex);
        }
    }
}
