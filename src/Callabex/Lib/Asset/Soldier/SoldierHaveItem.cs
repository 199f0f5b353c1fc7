/*
 * One starting item by ID; SoldierObjectXML looks each ID up in the DB.
 */
namespace Callabex.Lib.Asset.Soldier
{
    /// <summary>
    /// 兵士が最初に持つアイテム
    /// </summary>
    public class SoldierHaveItem
    {
        public int ItemID;
    }
}
