/*
 * Compass item, constructed from its item XML through ItemObjectBase and identified by
 * ItemEffectType.COMPAS.
 */
using Ixralin.DB;
using GameLib.Asset.Item;
using Ixralin.Lib.Asset.Item;

namespace Ixralin.Game.Map.Item.Effect
{
    /// <summary>
    /// コンパスアイテム
    /// </summary>
    public class ItemCompas : ItemObjectBase
    {
        public ItemCompas(ItemObjectXML inXML)
            : base(inXML)
        {
        }

        /// <summary>
        /// アイテムの内容
        /// </summary>
        public override ItemEffectType GetItemType()
        {
            // Fixed type tag: every ItemCompas reports COMPAS whatever its XML contains.
            return ItemEffectType.COMPAS;
        }

        /// <summary>
        /// 使われたときの　効果
        /// </summary>
        public override void ItemUseAction()
        {
        }
    }
}
