/*
 * An item that, when used, asks the device's weather manager to add a TORNADE weather object and
 * attaches that object to the user. It reports its type as TORNADE.
 */
using GameLib.Asset.Item;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Soldier;
using Callabex.Game;
using Callabex.Game.Map.Weather;
using Callabex.Lib.Asset.Item;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemTornade : ItemObjectBase
    {
        public ItemTornade(GameDevice inDevice, ItemObjectXML inXML)
            : base(inDevice, inXML)
        {

        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
            WetherBase wether = inDevice.Wether().AddObject(WetherEnum.TORNADE);
            inUser.SetWether(wether);
        }

        public override Lib.Asset.Item.ItemType GetItemType()
        {
            return ItemType.TORNADE;
        }
    }
}
