/*
 * Defines an item effect that, when used, sets the player's weather to WATER through the
 * WetherManager given at construction, and reports itself as RAIN_ADD.
 */
using Ixralin.Game.Map.Weather;
using GameLib.Asset.Item;
using Ixralin.Lib.Asset.Item;

namespace Ixralin.Game.Map.Item.Effect
{
    // 雨効果をプレイヤーに追加
    public class ItemRainAdd : ItemObjectBase
    {
        private WetherManager m_Player;

        public ItemRainAdd(ItemObjectXML inXML,
            WetherManager inTask)
            : base(inXML)
        {
            m_Player = inTask;
        }

        public override void ItemUseAction()
        {
            m_Player.SetPlayerWeather(WetherEnum.WATER);
        }

        public override ItemEffectType GetItemType()
        {
            // Reports this effect as a RAIN_ADD type.
            return ItemEffectType.RAIN_ADD;
        }
    }
}
