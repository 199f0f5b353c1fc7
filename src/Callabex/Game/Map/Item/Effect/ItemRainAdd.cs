/*
 * A usable item that, on use, asks the item-use device's weather manager for a new rain object and
 * hands that object to the soldier who used it through SetWether.
 */
using Callabex.Lib.Maths;
using Callabex.Lib.Asset.Item;
using GameLib.Asset.Item;
using Callabex.Game.Map.Weather;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemRainAdd : ItemObjectBase
    {
        public ItemRainAdd(GameDevice inDevice, ItemObjectXML inXML)
            : base(inDevice, inXML)
        {
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice )
        {
            WetherBase addObject = inDevice.Wether().AddObject(WetherEnum.RAIN) ;
            inUser.SetWether(addObject);
        }

        public override ItemType GetItemType()
        {
            return ItemType.USABLE;
        }
    }
}
