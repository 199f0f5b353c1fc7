/*
 * Weather kinds: WATER makes rain, FIRE thunder, BLAST a tornado.
 */
namespace Ixralin.Game.Map.Weather
{
    /// <summary>
    /// 天候列挙体
    /// </summary>
    public enum WetherEnum
    {
        WATER,
        FIRE,
        BLAST,
    }
}
