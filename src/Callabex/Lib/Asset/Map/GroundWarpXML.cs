namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// ワープ地面の行き先
    /// </summary>
    public class GroundWarpXML
    {
        public int WarpMapID;
    }
}
