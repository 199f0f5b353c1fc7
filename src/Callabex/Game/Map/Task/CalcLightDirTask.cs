/*
 * Runs each frame at priority CALC_LIGHT_DIR and aims the render batch's light. The light target
 * is the earth centre, and the light eye is the player position, or the SoldierManager fallback
 * (20,20,20) while no player exists. The device comes from the planet manager passed in.
 */
using System;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Build;
using Ralbetro.Xna.Framework;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// ライト方向計算
    /// </summary>
    public class CalcLightDirTask : GameTaskObject
    {
        PlanetManager m_Planet;

        SoldierManager m_Soldier;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inPlanet">惑星</param>
        /// <param name="inSoldier">兵士</param>
        public CalcLightDirTask(PlanetManager inPlanet, SoldierManager inSoldier)
            : base(inPlanet.Device(), (int)GamePriority.CALC_LIGHT_DIR)
        {
            m_Planet = inPlanet;
            m_Soldier = inSoldier;
        }

        /// <summary>
        /// メイン
        /// </summary>
        /// <param name="inTime">時間経過</param>
        /// <param name="inLap">プロジェクト</param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            PlanetObjectBase sun = m_Planet.GetSun();
            PlanetObjectBase earth = m_Planet.GetEarth();

            // The earth centre is read from the planet, which comes from the transformed model
            // sphere when a model is loaded.
            inLap.Batch().SetLightAt(earth.GetCenter());
            // The player position is read fresh each frame, so the light eye follows the player.
            inLap.Batch().SetLightEye(m_Soldier.GetPlayerPos());
        }
    }
}
