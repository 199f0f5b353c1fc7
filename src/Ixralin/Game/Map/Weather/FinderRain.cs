/*
 * Tests falling weather billboards against the planet manager's earth. IsCompare reports whether a
 * billboard's transformed bounding sphere intersects the earth's.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ralbetro.Xna.Graphics;
using Ixralin.Game.Map.Planet;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;

namespace Ixralin.Game.Map.Weather
{
    public class FinderRain
    {
        PlanetManager m_PlanetManager;
        #region public
        public FinderRain(PlanetManager inPlanetManager)
        {
            m_PlanetManager = inPlanetManager;
        }


        public bool IsCompare(DrawBillboardBase inBill)
        {
            BoundingSphere fallSphere = inBill.GetTransformedSphere();
            // The earth is looked up on each call, so a planet change in the manager is picked up
            // without rebuilding this object.
            BoundingSphere earthSphere = m_PlanetManager.GetEarth().GetTransformedSphere();
            return fallSphere.Intersects(earthSphere);
        }

        #endregion
    }
}
