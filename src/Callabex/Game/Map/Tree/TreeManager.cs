/*
 * Creates tree objects at given positions with the shared ground hitter and registers them with
 * the base manager, which is built with priority 1.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
namespace Callabex.Game.Map.Tree
{
    public class TreeManager : ManagerBase<TreeObject>
    {
        private GroundHitter m_Creator;
        public TreeManager(GameDevice inInit, GroundHitter inCreator)
            : base(inInit, 1)
        {
            m_Creator = inCreator;
        }
        public TreeObject AddObject(Vector3 inPos)
        {
            TreeObject plant = new TreeObject(Device(), inPos, m_Creator);
            // This resolves to the base overload that takes a TreeObject, not to this Vector3
            // method, so it does not recurse.
            AddObject(plant);
            return plant;
        }
    }
}
