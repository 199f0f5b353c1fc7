/*
 * Ground that behaves like GroundBase, except that fire destroys it and trees cannot be placed on
 * it.
 */
using System;
using Ixralin.Lib.AI.AStar;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Declaration;
using Ixralin.Lib.Shadow.Objects;
using Ixralin.Game.Map.Ground;
using Microsoft.Xna.Framework.Graphics;
using Ixralin.Lib.Collisions;
using Ixralin.Lib.Maths;
using Ixralin.Game;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Ground {
	public class IceGround : GroundBase {
		public IceGround(GameDevice inInit, GravityCreator inCreator, BackGroundInMapXML inBack) : base(inInit, inCreator, inBack) {
		}
		public override void Action(System.TimeSpan inTime, GameDevice inLap) {
			base.Action(inTime, inLap);
		}
		/// <summary>
		/// Runs the base fire handling first, then disposes this ground, so it is removed once it
		/// catches fire.
		/// </summary>
		public override void OnFire() {
			base.OnFire();
			Dispose();
		}
		public override bool IsTreeAdd() {
			return false;
		}
	}
}
