/*
 * Defines the compass item, which reports ItemType.COMPAS and whose use action does nothing. In
 * DesktopItemHaveControl, a use still lowers it by one.
 */
using Callabex.Game.Map.Soldier;
using GameLib.Asset.Item;
using Callabex.Lib.Asset.Item;

namespace Callabex.Game.Map.Item.Effect
{
    /// <summary>
    /// コンパス
    /// </summary>
    public class ItemCompas : ItemObjectBase
    {
        public ItemCompas(GameDevice inDevice, ItemObjectXML inXML)
            :base(inDevice, inXML)
        {

        }

        public override ItemType GetItemType()
        {
            return ItemType.COMPAS;
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
        }
    }
}
