/*
 * An effect item that adds a tree object to the tree manager at the user's position when used.
 */
using Callabex.Lib.Asset.Item;


using Callabex.Lib.Maths;


using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier;



namespace Callabex.Game.Map.Item.Effect {
    /// <summary>
    /// 使用者の位置に木を追加する。
    /// </summary>
    public class ItemTreeAdd : ItemObjectBase {
        IKRadianMatrix m_SphereMatrix;

        public ItemTreeAdd(GameDevice inDevice, GameLib.Asset.Item.ItemObjectXML inXML)
            : base(inDevice,inXML) {
            m_SphereMatrix = new IKRadianMatrix();
        }

        public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice) {
            Vector3 userTrans = inUser.GetTrans();
            inDevice.Tree().AddObject(userTrans);
        }

        /// <summary>
        /// Marks this item as EFFECT type.
        /// </summary>
        public override ItemType GetItemType() {
            return ItemType.EFFECT;
        }
    }
}
