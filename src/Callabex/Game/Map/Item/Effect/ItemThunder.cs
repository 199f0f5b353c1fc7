/*
 * Item that reports itself as ItemType.BULLET and passes its device and XML record straight to
 * ItemObjectBase.
 */
using GameLib.Asset.Item;
using Callabex.Lib.Asset.Item;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemThunder : ItemObjectBase
    {
        public ItemThunder(GameDevice inDevice, ItemObjectXML inXML)
            : base(inDevice, inXML)
        {
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
        }

        public override ItemType GetItemType()
        {
            // Code that branches on item type treats this item as BULLET.
            return ItemType.BULLET;
        }
    }
}
