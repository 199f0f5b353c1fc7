/*
 * An item built from its XML definition that adds nothing to ItemObjectBase except reporting
 * THUNDER as its effect type.
 */
using Ixralin.Game.Map.Item;
using Ixralin.Game.Map.Item.Dispatcher;
using Ixralin.Lib.Asset.Item;
using GameLib.Asset.Item;

namespace Ixralin.Game.Map.Item.Effect
{
    public class ItemThunder : ItemObjectBase
    {
        public ItemThunder(GameLib.Asset.Item.ItemObjectXML inXML)
            : base(inXML)
        {
        }
        public override ItemEffectType GetItemType()
        {
            return ItemEffectType.THUNDER;
        }
    }
}
