/*
 * An item that, when used, adds a stone weather object through the use device and attaches it to
 * the soldier who used it; it reports itself as ItemType.STONE.
 */
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Weather;
using Callabex.Lib.Asset.Item;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemStone : ItemObjectBase
    {
        public ItemStone(GameDevice inDevice,GameLib.Asset.Item.ItemObjectXML inXML)
            :base(inDevice,inXML)
        {
        }
        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
            WetherBase wether = inDevice.Wether().AddObject(WetherEnum.STONE);
            inUser.SetWether(wether);
        }

        public override ItemType GetItemType()
        {
            return ItemType.STONE;
        }
    }
}
