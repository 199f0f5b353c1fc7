namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップに置くアイテム(MapObjectは読むだけで何も作らない)
    /// </summary>
    public class ItemInMapXML
    {
    }
}
