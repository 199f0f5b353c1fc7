/*
 * Bundles the map's soldier, tree, weather, camera, ground-hit and building managers into one
 * object that is handed to item use actions. Through it, an item can reach any of these managers
 * with the matching getter. Each getter returns the same instance that was given to the
 * constructor.
 */
using M_Sol = Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Graphics;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Weather;
using Callabex.Game.Map.Camera;
using Callabex.Game.Map.Build;
using Callabex.Game;

namespace Callabex.Game.Map.Item {
	public class ItemUseDevice {
		private M_Sol.SoldierManager m_Soldiers;
		private TreeManager m_Trees;
		private WetherManager m_Wethers;
		private CameraManager m_Camera;
		private GroundHitter m_Hitter;
		private BuildManager m_Build;

		public ItemUseDevice(M_Sol.SoldierManager inSoldiers, TreeManager inTrees, WetherManager inWeathers, 
			CameraManager inCamera, GroundHitter inHitter, BuildManager inBuild) 
		{
			m_Soldiers = inSoldiers;
			m_Trees = inTrees;
			m_Wethers = inWeathers;
			m_Camera = inCamera;
			m_Hitter = inHitter;
			m_Build = inBuild;
		}

		public M_Sol.SoldierManager Soldier() {
			return m_Soldiers;
		}

		public TreeManager Tree() {
			return m_Trees;
		}

		public BuildManager Build() {
			return m_Build;
		}

		public WetherManager Wether() {
			return m_Wethers;
		}

		public CameraManager Camera() {
			return m_Camera;
		}

		public GroundHitter Hitter() {
			return m_Hitter;
		}
	}
}
