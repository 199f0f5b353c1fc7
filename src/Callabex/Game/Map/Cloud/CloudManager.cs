/*
 * Creates clouds on demand. Each cloud gets the shared GroundHitter and PlanetManager and is
 * registered with the base manager before being returned.
 */
namespace Callabex.Game.Map.Cloud
{
	using Ralbetro;
	using Callabex.Game.Map.Planet;
	public class CloudManager : ManagerBase<CloudObject>
	{
		private GroundHitter m_Creator;
		private PlanetManager m_Planet;
		public CloudManager(GameDevice inInit, GroundHitter inCreator, PlanetManager inPlanet) : base(inInit, 1)
		{
			this.m_Creator = inCreator;
			this.m_Planet = inPlanet;
		}
		public CloudObject AddObject()
		{
			CloudObject result = new CloudObject(base.Device(), this.m_Creator, this.m_Planet);
			base.AddObject(result);
			return result;
		}
	}
}
