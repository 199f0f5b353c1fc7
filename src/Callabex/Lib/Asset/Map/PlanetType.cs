/*
 * Planet kinds; MapObjectXML requires every map to contain a SUN and an EARTH.
 */
namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// 惑星の種類
    /// </summary>
    public enum PlanetType
    {
        SUN,
        EARTH,
        MAR,
        METEORITE,
    }
}
