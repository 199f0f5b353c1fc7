/*
 * Per-frame task at CALC_LIGHT_DIR priority that aims the batch's light at the earth's centre and
 * puts the light eye at the player's position.
 */
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
namespace Ixralin.Game.Map.Task
{
	public class CalcLightDirTask : GameTaskObject
	{
		private PlanetManager m_Planet;
		private SoldierManager m_Soldier;
		public CalcLightDirTask( PlanetManager inPlanet, SoldierManager inSoldier ) : base( inPlanet.Init(), (int)GamePriority.CALC_LIGHT_DIR )
		{
			m_Planet = inPlanet;
			m_Soldier = inSoldier;
		}
		public override void Action( System.TimeSpan inTime, GameDevice inLap )
		{
			PlanetObjectBase sun = m_Planet.GetSun();
			PlanetObjectBase earth = m_Planet.GetEarth();
			SoldierBase soldier = m_Soldier.GetPlayer();
			// Both positions are re-read every frame rather than cached at construction.
			inLap.Batch().SetLightAt( earth.GetCenter() );
			inLap.Batch().SetLightEye( soldier.GetTrans() );
		}
	}
}
