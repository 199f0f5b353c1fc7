/*
 * Names four weather kinds, RAIN, THUNDER, TORNADE and STONE, numbered from zero in that order.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Game.Map.Ground;

namespace Callabex.Game.Map.Weather
{
    public enum WetherEnum
    {
        RAIN,
        THUNDER,
        TORNADE,
        STONE,
    }
}
