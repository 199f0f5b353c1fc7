/*
 * While the left mouse button is held, casts a picking ray from the mouse into the scene, tests it
 * against the ground, and sets the player's target position to the hit point adjusted by
 * CalcAddEpsilon.
 */
using System;
using Ralbetro.Xna.Maths.Picking;
using Ixralin.Game.Map;
using Ralbetro.Xna.Graphics;
using Ixralin.Game;
using Ixralin.Game.Map.Soldier;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Task {
	public class PurposeDefineTask : GameTaskObject {
		private const float DRIVER_ACC = 0.001f;
		private PickingRayCreator m_PickingRay;
		private GroundHitter m_Hitter;
		private SoldierManager m_SoldirManager;


		public PurposeDefineTask(GroundHitter inHitter, SoldierManager inSoldier)
			: base(inSoldier.Init(), (int)GamePriority.PUERPOSE_DEFINE) {
				m_Hitter = inHitter;
				m_PickingRay = new PickingRayCreator();
				m_SoldirManager = inSoldier;
		}

		void Action(SoldierBase inSoldier) {
		}
		override public void Action(TimeSpan inTime, GameDevice inLap) {
			if(inLap.Mouse().IsLeftDown()){
				var player = m_SoldirManager.GetPlayer();
				// The player's IsFly state is passed to the ground hit test, so the result depends
				// on whether the player is flying.
				var hitObject = m_Hitter.LineRayHit(m_PickingRay.Create(inLap.Graphics(), inLap.Mouse()), player.IsFly(), true);
				
				// When nothing is hit, the player's current target position stays unchanged.
				if (hitObject != null) {
					var pos = hitObject.GetHitTrans();

					player.SetPurposeTrans(m_Hitter.CalcAddEpsilon(pos));
				}
			}
		}

	}
}
