/*
 * Moves one weather object across the planet. The constructor picks a random start orientation and
 * an end orientation close to it, and places the weather above the start. Each Action adds the
 * elapsed time, interpolates between the two orientations over MOVE_TIME, and turns the result
 * into a point above the earth. That point is dropped onto the ground, and the weather is placed
 * 30 units off the hit point through CalcAddPos. If the ground pick misses, the weather stays
 * where it was.
 */
using System;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Weather;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ixralin.Game.Map.Task
{
    /// <summary>
    /// drawに登録する天候管理。基本的に境界線に回し続ける
    /// </summary>
    public class ContengencyWeatherMoveTask : GameTaskObject
    {
        /// <summary>
        /// The duration over which the orientation is interpolated from m_Start to m_End.
        /// </summary>
        private static readonly TimeSpan MOVE_TIME = new TimeSpan(0, 0, 3);

        WetherBase m_WeatherBase;
        YawRollPitch m_Start;
        YawRollPitch m_End;
        TimeSpan m_ThisTime;
        GroundHitter m_Hitter;
        MyRandom m_Random;
        PlanetManager m_Planet;

        public ContengencyWeatherMoveTask(GameDevice inInit,
                                          PlanetManager inPlanetManager, 
                                          GroundHitter inHitter,
                                          WetherBase inWeather)
            : base(inInit, (int)GamePriority.CONTENGENCY_WATHER_MOVE)
        {
            m_WeatherBase = inWeather;
            m_Planet = inPlanetManager;

            m_Random = new MyRandom();

            m_Hitter = inHitter;
            m_Start = YawRollPitch.Random();
            m_End = GetEndYaw(m_Start);

            m_WeatherBase.SetTrans(CalcPos(m_Start));
        }

        /// <summary>
        /// Builds a point at the earth radius plus 30, rotates it by the given orientation and
        /// offsets it by the earth center; Action then picks the ground from this point.
        /// </summary>
        Vector3 CalcPos(YawRollPitch inYaw)
        {
            const float HEIGHT = 30f;
            float radius = m_Planet.GetEarth().GetRadius() + HEIGHT;
            Matrix mat = inYaw.CreateMatrix();
            return Vector3.Transform(new Vector3(0, radius, 0), mat)
                            + m_Hitter.GetEarthCenter();
        }

        /// <summary>
        /// Builds the end orientation from the start's three angles. Two of them get a random
        /// offset from m_Random.DoubleArray between -30 and 30 degrees, converted to radians, and
        /// the third gets zero, so the end stays within a limited arc of the start.
        /// </summary>
        YawRollPitch GetEndYaw(YawRollPitch inStart)
        {
            const float ROLL_BORDER = 30f;
            const float PITCH_BORDER = 30f;

            float minRoll = MathHelper.ToRadians(-ROLL_BORDER);
            float maxRoll = MathHelper.ToRadians(ROLL_BORDER);
            float minRitch = MathHelper.ToRadians(-PITCH_BORDER);
            float maxRitch = MathHelper.ToRadians(PITCH_BORDER);

            float roll = m_Random.DoubleArray(minRoll, maxRoll);
            float ritch = m_Random.DoubleArray(minRitch, maxRitch);
            float yaw = 0;

            return new YawRollPitch(roll + inStart.Yaw, ritch + inStart.Roll, yaw + inStart.Pitch);
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            m_ThisTime += inTime;
            float amaount = TimeSpanHelper.CalcAmaount(m_ThisTime, MOVE_TIME);
            var toMatrix = YawRollPitch.Lerp(m_Start, m_End, amaount);
            var pos = CalcPos(toMatrix);

            var hitPos = m_Hitter.GroundHit(true, false, pos);
            if (hitPos != null)
            {
                var setPos = m_Hitter.CalcAddPos(hitPos.GetHitTrans(), 30);
                m_WeatherBase.SetTrans(setPos);
            }
        }
    }
}
