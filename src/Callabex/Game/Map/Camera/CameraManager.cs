/*
 * Drives a follow camera around a planet. Each Action call moves the eye toward a point behind and
 * above the player, looks at the north or south object picked by the player's latitude, and sets
 * up as the direction from the earth center to that object. Eye movement runs through
 * CameraMoveTarget with an acceleration, an initial velocity, a velocity cap and a distance bound.
 * Reset instead sets the view straight to the target values. View and projection are handed out
 * through their interfaces.
 */
namespace Callabex.Game.Map.Camera
{
	using Microsoft.Xna.Framework;
	using Ralbetro;
	using Callabex.Lib.Asset;
	using Ralbetro.Xna.Graphics;
	using Callabex.Game.Map.Soldier;
	using Ralbetro.Xna.Graphics.CameraView;
	using Ralbetro.Xna.Graphics.CameraProj;
	using System;
	using Callabex.Lib.Maths;
	using Callabex.Game.Map.Planet;
	public class CameraManager : GameTaskObject
	{
		private static readonly float ROTATION = MathHelper.ToRadians(0.020000001f);
		private static readonly float CAMERA_ROT = MathHelper.ToRadians(30.5f);
		private const float MAX_VELOCITY = 10f;
		private const float ADD_LENGTH = 70f;
		private GravityCreator m_Creator;
		private SoldierManager m_SoldierManager;
		private const float INIT = 0.05f;
		private const float ACC = 0.01f;
		private CameraMoveTarget m_CameraMove;
		private static Vector3 ADD_EYE = new Vector3(0, 30, -100);
		private static float LENGTH = ADD_EYE.Length();
		private CameraViewBasic m_View;
		private PlanetManager m_Planet;
		private CameraProj3D m_Proj;
		private TimeSpan m_Cache;
		public CameraManager(GameDevice inInit, SoldierManager inArmy, PlanetManager inPlanet, GravityCreator inCreator) : base(inInit, Proiority.Camera)
		{
			this.m_Planet = inPlanet;
			this.m_SoldierManager = inArmy;
			this.m_Creator = inCreator;
			this.m_View = new CameraViewBasic();
			this.m_CameraMove = new CameraMoveTarget();
			this.m_CameraMove.SetAcc(CameraManager.ACC);
			this.m_CameraMove.SetMaxVelocity(MAX_VELOCITY);
			this.m_CameraMove.SetDistanceBound(1f);
			this.m_CameraMove.SetInitVelocity(CameraManager.INIT);
			// 45 degree field of view, 4:3 aspect, near plane 1 and far plane 200.
			this.m_Proj = new CameraProj3D(MathHelper.ToRadians(45), (float)4 / 3, 1, 200);
		}
		public ICameraView GetCameraView()
		{
			return m_View;
		}
		public ICameraProj GetCameraProj()
		{
			return m_Proj;
		}
		public void Reset()
		{
			this.m_View.SetEye(CalcResetEye());
			this.m_View.SetAt(CalcResetAt());
			this.m_View.SetUp(CalcUp());
		}
		/// <summary>
		/// Starts at the player and steps 60 units back along the player-to-target direction, then
		/// 30 units along the center-to-target direction. Both directions are normalized, so the
		/// offset does not grow with distance.
		/// </summary>
		public Vector3 CalcResetEye()
		{
			Vector3 soldier_pos = this.m_SoldierManager.GetPlayerPos();
			Vector3 soldier_dist = Vector3.Normalize(this.CalcResetAt() - soldier_pos);
			Vector3 top_dist = Vector3.Normalize(this.CalcResetAt() - this.m_Planet.GetEarth().GetCenter());
			return soldier_pos - soldier_dist * 60 + top_dist * 30;
		}
		/// <summary>
		/// Asks CameraMoveTarget to advance the current eye toward the reset eye for this time step
		/// rather than jumping there.
		/// </summary>
		private Vector3 CalcEye(TimeSpan inTime)
		{
			Vector3 pos = this.CalcResetEye();
			return m_CameraMove.Action(m_View.GetEye(), inTime, pos);
		}
		/// <summary>
		/// A positive latitude of the player on the earth picks the north object's position. Zero
		/// or negative picks the south.
		/// </summary>
		public Vector3 Kyoku()
		{
			if (0 < m_Planet.GetEarth().Latitude(m_SoldierManager.GetPlayerPos()))
			{
				return m_Planet.GetNorth().GetTrans();
			}
			return m_Planet.GetSouth().GetTrans();
		}
		public Vector3 CalcResetAt()
		{
			return Kyoku();
		}
		private Vector3 CalcUp()
		{
			return Vector3.Normalize(this.Kyoku() - m_Planet.GetEarth().GetCenter());
		}
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			this.m_Cache += inTime;
			m_View.SetEye(CalcEye(inTime));
			m_View.SetAt(CalcResetAt());
			m_View.SetUp(CalcUp());
		}
	}
}
