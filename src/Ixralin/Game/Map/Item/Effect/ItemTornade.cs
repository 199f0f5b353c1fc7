using GameLib.Asset.Item;
using Ixralin.Game.Map.Weather;
using Ixralin.Game.Map;
namespace Ixralin.Game.Map.Item.Effect {
	/// <summary>
	/// Item whose use sets the player's weather to BLAST through the weather manager. Its Tornade
	/// type decides where it sorts among the equipped item buttons.
	/// </summary>
	public class ItemTornade : global::Ixralin.Game.Map.Item.ItemObjectBase {
		private WetherManager m_Player;
		public ItemTornade(ItemObjectXML inXML, WetherManager inPlayer)
			: base(inXML) {
				m_Player = inPlayer;
		}
		public override void ItemUseAction(){
			m_Player.SetPlayerWeather(WetherEnum.BLAST);
		}

		public override Ixralin.Lib.Asset.Item.ItemEffectType GetItemType() {
			return Ixralin.Lib.Asset.Item.ItemEffectType.Tornade;
		}
	}
}
