/*
 * Keeps adding martians to the map. Once per second, as timed by a TimeIntervalChecker, a martian
 * is handed to the SoldierManager at a random point above the planet.
 */
using System;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Task
{
    /// <summary>
    /// 完全が生成するシステム
    /// </summary>
    public class ContengencyMartianTask : GameTaskObject
    {
        const int MARTIAN_ID = 3;

        SoldierManager m_SoldierManager;
        PlanetManager m_Planet;
        GroundHitter m_Hitter;
        TimeIntervalChecker m_Checker;

        public ContengencyMartianTask(GameDevice inInit,
                                      GroundHitter inHitter,
                                      SoldierManager inSoldier,
                                      PlanetManager inPlanet)
            :base(inInit, (int)GamePriority.CONTENGENCY_MARTIAN)
        {
            m_SoldierManager = inSoldier;
            m_Planet = inPlanet;
            m_Hitter = inHitter;
            m_Checker = new TimeIntervalChecker(new TimeSpan(0, 0, 1));
        }

        /// <summary>
        /// A random YawRollPitch rotates a point straight above the origin, at the earth's radius
        /// plus 30, and the earth center is then added. With radius 200, the spawn lies 230 units
        /// from the center in a random direction.
        /// </summary>
        Vector3 CalcPos()
        {
            var creator = YawRollPitch.Random();
            float height = m_Planet.GetEarth().GetRadius() + 30f;
            Matrix matrix = creator.CreateMatrix();
            return Vector3.Transform(new Vector3(0, height, 0), matrix)
                            + m_Hitter.GetEarthCenter();
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            if (m_Checker.Action(inTime))
            {
                m_SoldierManager.AddSoldier(SoldierCharacter.MARTIAN, CalcPos(), MARTIAN_ID);
            }
        }
    }
}
