/*
 * An item that holds a soldier ID. Its icon is that soldier's BaseMiniSpriteID from the DB. Using
 * it adds a soldier of that ID at the user's current position through the soldier manager, with
 * the last argument true.
 */
using Callabex.Game.Map.Build;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Item;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemAnimal : ItemObjectBase
    {
        private int m_HumanID;

        public ItemAnimal(GameDevice inDevice, int inHumanID)
            : base(inDevice, inHumanID, inDevice.DB().FindSoldier(inHumanID).BaseMiniSpriteID)
        {
            m_HumanID = inHumanID;
        }

        public override ItemType GetItemType()
        {
            return ItemType.HUMAN;
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
            Vector3 inTrans = inUser.GetTrans();
            inDevice.Soldier().AddObject(inTrans, m_HumanID, true);
        }


    }
}
