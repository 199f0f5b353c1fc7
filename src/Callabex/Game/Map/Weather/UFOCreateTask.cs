/*
 * Spawns UFOs on a timer. When the TimeManager's remaining UFO time is exactly zero, it counts
 * soldiers with UFO_ID and adds one at a random orientation if fewer than MAX_UFO exist. It then
 * resets the timer whether or not a UFO was added.
 */
namespace Callabex.Game.Map.Weather
{
	using System;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework;
	using Callabex.Lib.Asset.Soldier;
	using Callabex.Game.Map.Soldier;
	using Callabex.Game.Gold;
	using Callabex.Game.Map.Weather;
	using Callabex.Game.Map;
	using Callabex.Lib.Maths;
	using Callabex.Game.Time;
	public class UFOCreateTask : GameTaskObject
	{
		private const int MAX_UFO = 1;
		private const int UFO_ID = 1111;
		private SoldierManager m_UFOManager;
		private GroundHitter m_Hitter;
		private TimeManager m_Time;
		public UFOCreateTask(GameDevice inInit, SoldierManager inUFO, GroundHitter inHitter, TimeManager inTime) : base(inInit, Proiority.UFOCreateTask)
		{
			this.m_Hitter = inHitter;
			this.m_UFOManager = inUFO;
			this.m_Time = inTime;
		}
		/// <summary>
		/// Rotates a point 20 units past the earth radius on the X axis by the yaw/roll/pitch
		/// matrix, then offsets it by the earth center. For example, radius 100 puts the UFO 120
		/// units from the center.
		/// </summary>
		public Vector3 CalcPos(YawRollPitch inYaw)
		{
			float dist = m_Hitter.GetEarthRadius() + 20f;
			Matrix mat = inYaw.CreateMatrix();
			return Vector3.Transform(new Vector3(dist, 0, 0), mat) + this.m_Hitter.GetEarthCenter();
		}
		private int UFONum()
		{
			int result = 0;
			foreach (SoldierObject ufo in this.m_UFOManager.Gets())
			{
				if (ufo.GetSoldierID() == UFOCreateTask.UFO_ID)
				{
					result = result + 1;
				}
			}
			return result;
		}
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			if (this.m_Time.GetRestUFOTime() == TimeSpan.Zero)
			{
				if (UFONum() < UFOCreateTask.MAX_UFO)
				{
					YawRollPitch yaw = YawRollPitch.Random();
					Vector3 pos = CalcPos(yaw);
					this.m_UFOManager.AddObject(pos, UFOCreateTask.UFO_ID, false);
				}
				this.m_Time.ResetUFOTime();
			}
		}
	}
}
