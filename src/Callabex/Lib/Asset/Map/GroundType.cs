/*
 * Ground kinds with aliases sharing values: NORMAL_GROUND 0, FIRE_MOUNTAIN 1, ICE_GROUND 2 and
 * WARP_GROUND 3.
 */
namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// 地面の種類。値の小さい順に並べられる。
    /// </summary>
    public enum GroundType
    {
        NORMAL_GROUND,
        Normal = NORMAL_GROUND,
        FIRE_MOUNTAIN,
        FIREMOUNTAIN = FIRE_MOUNTAIN,
        ICE_GROUND,
        ICE = ICE_GROUND,
        WARP_GROUND,
    }
}
