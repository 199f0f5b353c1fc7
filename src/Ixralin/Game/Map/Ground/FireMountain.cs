/*
 * Ground piece that acts as a volcano: a swappable state object (rest, smoke only or fire)
 * receives every Action and OnFire call. AddSmokePerticle and AddFirePerticle spawn particles at
 * the top of the ground's sphere as seen from the earth centre. Each frame both particle models
 * are queued to the batch and given gravity pointing away from the earth centre, fire ten times
 * stronger than smoke, before the base ground update runs.
 */
namespace Ixralin.Game.Map.Ground
{
	public class FireMountain : GroundBase
	{
		private const string FIRE_PERTICLE = "Perticle/FireMountainFire";
		private const string SMOKE_PERTICLE = "Perticle/FireMountainSmoke";

		private GravityCreator m_Creator;
		private Fire.FireMountainStateBase m_State;
		private Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel m_FirePerticle;
		private Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel m_SmokePerticle;
		private Ixralin.Game.Map.WeatherEvents.WeatherEventManager m_Weather;

		public FireMountain(GameDevice inInit, GravityCreator inCreator, WeatherEvents.WeatherEventManager inWether, Ixralin.Lib.Asset.Map.BackGroundInMapXML inBack)
			: base(inInit, inCreator, inBack)
		{
			m_Creator = inCreator;
			m_Weather = inWether;
			// A new mountain always starts in the FIRE state.
			m_State = CreateState(Fire.FireMountainEnum.FIRE);
			m_FirePerticle = new Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel(inInit.Graphics(), FIRE_PERTICLE);
			m_SmokePerticle = new Ralbetro.Xna.Graphics.Model3Ds.Perticle.DrawPerticleModel(inInit.Graphics(), SMOKE_PERTICLE);
		}

		/* Meghod:CreateState */
		private Fire.FireMountainStateBase CreateState(Fire.FireMountainEnum inType)
		{
			switch (inType)
			{
				case Fire.FireMountainEnum.REST:
					return new Fire.FireMountainRestState(this);
				case Fire.FireMountainEnum.SMOKE_ONLY:
					return new Fire.FireMountainSmokeState(m_Creator, this);
				case Fire.FireMountainEnum.FIRE:
					return new Fire.FireMountainFireState(m_Creator, m_Weather,this);
				default:
					// Any enum value other than the three handled here throws.
					throw new System.Exception();
			}
		}

		/* Method:SetState 状態変更 */
		public void SetState(Fire.FireMountainEnum inType)
		{
			// A fresh state object replaces the old one, so none of the previous state's data
			// carries over.
			m_State = CreateState(inType);
		}

		/* Method:CalcTop */
		private Microsoft.Xna.Framework.Vector3 CalcTop()
		{
			// The gravity direction points toward the earth centre. Starting one unit beyond the
			// radius on the opposite side puts the ray outside the sphere, aimed through its
			// centre, so it hits. The first hit is the sphere point farthest from the earth
			// centre.
			var sphere = GetTransformedSphere();
			var normal = m_Creator.GetGravityDir(sphere.Center);
			var start = sphere.Center - normal * (sphere.Radius + 1);
			var ray = new Microsoft.Xna.Framework.Ray(start, normal);
			var distance = sphere.Intersects(ray).Value;
			return start + distance * normal;
		}

		/* Method:AddSmokePerticle 煙パーティクル投下 */
		public void AddSmokePerticle(Microsoft.Xna.Framework.Vector3 inVelocity)
		{
			m_SmokePerticle.AddParticle(CalcTop(), inVelocity);
		}

		/* Method:AddFirePerticle 炎パーティクル投下 */
		public void AddFirePerticle(Microsoft.Xna.Framework.Vector3 inVelocity)
		{
			m_FirePerticle.AddParticle(CalcTop(), inVelocity);
		}

		public override void Action(System.TimeSpan inTime, GameDevice inLap)
		{
			m_State.Action(inTime);

			inLap.Batch().Add(m_SmokePerticle);
			inLap.Batch().Add(m_FirePerticle);

			// GetGravity has length 0.0196 away from the earth centre, so fire particles get 0.196
			// and smoke 0.0196.
			var up = m_Creator.GetGravityDir(GetTrans());
			var gravity = m_Creator.GetGravity(GetTrans());

			m_FirePerticle.SetGravity(gravity*10);
			m_SmokePerticle.SetGravity(gravity);
			base.Action(inTime, inLap);
		}

		public override void OnFire()
		{
			m_State.OnFire();
		}

		public override bool IsTreeAdd()
		{
			return false;
		}

	}
}
