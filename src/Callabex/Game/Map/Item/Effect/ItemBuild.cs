/*
 * An item that holds a build ID. Its icon is that build's SpriteID from the DB. Using it places a
 * build of that ID at the user's current position, with the last argument true.
 */
using Callabex.Game.Map.Build;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Item;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Item.Effect
{
    public class ItemBuild : ItemObjectBase
    {
        private int m_BuildID;

        public ItemBuild(GameDevice inDevice, int inBuildID)
            : base(inDevice, inBuildID, inDevice.DB().FindBuild(inBuildID).SpriteID)
        {
            m_BuildID = inBuildID;
        }

        public override ItemType GetItemType()
        {
            return ItemType.BUILD;
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
        {
            Vector3 inTrans = inUser.GetTrans();
            inDevice.Build().AddObject(inTrans, m_BuildID, true);
        }

      
    
    }
}
