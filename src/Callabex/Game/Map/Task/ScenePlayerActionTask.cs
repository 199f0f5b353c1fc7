/*
 * A task wrapper that forwards each frame's elapsed time to the ScenePlayer, so the scene player
 * runs inside the task manager's update loop.
 */
using System;

using Ralbetro.Designe.Task;
using Callabex.Game;
using M_Map = Callabex.Game.Map;

namespace Callabex.Game.Map.Task {

	public class ScenePlayerActionTask : GameTaskObject {

		private M_Map.Scene.ScenePlayer m_Player;

		public ScenePlayerActionTask(GameDevice inDevice, M_Map.Scene.ScenePlayer inPlayer) 
			: base(inDevice) {
			m_Player = inPlayer;
		}

		public override void Action(TimeSpan inTime, GameDevice inObject) {
			m_Player.Action(inTime);
		}
	}
}
