using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Particle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds.Collision;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Particle;

namespace Callabex.Game.Map.Weather
{
    /// <summary>
    /// A closed set of weather kinds; adding one means handling it wherever these are switched on.
    /// </summary>
    public enum WetherEnum
    {
        RAIN,
        THUNDER,
        TORNADE,
        STONE,
    }
}
