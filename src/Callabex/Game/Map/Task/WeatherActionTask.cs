/*
 * Applies queued weather events to every soldier, tree and cloud. Each event carries a sphere, a
 * source and a weather type. Every material whose transformed sphere intersects the event's sphere
 * gets the reaction mapped to that type. ThunderObjects and TornadeObject add events to the shared
 * WeatherEventManager in their own Action, and this task drains that queue each time it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Callabex.Game.Map.Weather;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.WeatherEvents;
using Callabex.Game;
using Ralbetro.Designe.Task;
using Callabex.Game.Map.Task;
using Callabex.Game.Map.Tree;
using Callabex.Lib;
using Ralbetro.IO.Logger;
using Callabex.Game.Map.Cloud;


namespace Callabex.Game.Map.Task {
	/// <summary>
	/// 天気のイベントを処理します
	/// </summary>
	public class WeatherActionTask : GameTaskObject {
		private delegate void WeatherAction(IMaterialBase inMaterial);

		private WeatherEventManager m_Event;
		/// <summary>
		/// Maps each weather type to a reaction: RAIN calls OnWater, THUNDER calls OnFire and
		/// TORNADE calls OnTornade. Events of any type missing here are skipped in Action.
		/// </summary>
		private Dictionary<WetherEnum, WeatherAction> m_Actions;
		private SoldierManager m_SoldierManager;
		private TreeManager m_TreeManager;
		private CloudManager m_CloudManager;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inInit">ゲームデバイス</param>
		/// <param name="inEvent">天気のイベント</param>
		/// <param name="inSoldier">敵兵士</param>
		/// <param name="inTree">木</param>
		/// <param name="inCloud">雲</param>
		public WeatherActionTask(
      GameDevice inInit, 
      WeatherEventManager inEvent, 
      SoldierManager inSoldier,  
      TreeManager inTree,
			CloudManager inCloud
      ) : base(inInit) {
			m_Event = inEvent;
			m_Actions = new Dictionary<WetherEnum, WeatherAction>();
			m_Actions.Add(WetherEnum.RAIN, new WeatherAction(WatherAction));
			m_Actions.Add(WetherEnum.THUNDER, new WeatherAction(FireAction));
			m_Actions.Add(WetherEnum.TORNADE, new WeatherAction(TornadeAction));

      m_SoldierManager = inSoldier;
      m_TreeManager = inTree;
			m_CloudManager = inCloud;
		}

		private void WatherAction(IMaterialBase inMaterial) {
			inMaterial.OnWater();
		}

		private void FireAction(IMaterialBase inMaterial) {
			inMaterial.OnFire();
		}

		private void TornadeAction(IMaterialBase inMaterial) {
			inMaterial.OnTornade();
		}

		/// <summary>
		/// 自分のActionです
		/// </summary>
		/// <param name="inTime">現在時刻</param>
		/// <param name="inObject">描画デバイス</param>
		public override void Action(TimeSpan inTime, GameDevice inObject) {
			// The material set is rebuilt on every call from the three managers rather than kept
			// in a field.
			AllMaterialManager all = new AllMaterialManager();
			all.Add(m_SoldierManager);
			all.Add(m_TreeManager);
			all.Add(m_CloudManager);
			
			Logger().Debug ("Weather Count=" + m_Event.Count());
			// Dequeuing until the count is zero applies each event once. One event can affect
			// several materials, and one material can be hit by several events in the same call.
			while (m_Event.Count() != 0) {
				WeatherEventObject eventObject = m_Event.Dequeue();
				
				foreach (IMaterialBase material in all.Gets()) {
					BoundingSphere drill = eventObject.GetSphere();
					BoundingSphere attacked = material.GetTransformedSphere();
					// The event's own source is skipped, so a weather object never receives its
					// own reaction.
					if (material == eventObject.GetMaterial()) {
						continue;
					}
					
					// A weather type with no action here (stones) has no effect.
					if (drill.Intersects(attacked) && m_Actions.ContainsKey(eventObject.GetEnum())) {
						m_Actions[eventObject.GetEnum()].Invoke(material);
					}
				}
			}
			m_Event.Clear();
		}
	}
}
