/*
 * Keeps the player's weather effect attached to the player. On each task run it copies the player
 * soldier's position onto the weather object returned by the weather manager, if there is one.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ixralin.Game.Map.Weather;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Army.Task
{
    public class PlayerWeatherSyncTask :GameTaskObject
    {
        private SoldierManager m_ArmyManager;
        private WetherManager m_WetherManager;
        public PlayerWeatherSyncTask(GameDevice inInit,SoldierManager inArmy,
            WetherManager inWether) : 
            base(inInit,(int)GamePriority.PLAYER_SYNC)
        {
            m_ArmyManager = inArmy;
            m_WetherManager = inWether;
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // When there is no player weather, the run does nothing.
            if (m_WetherManager.GetPlayerWether() != null)
            {
                m_WetherManager.GetPlayerWether().SetTrans(m_ArmyManager.GetPlayer().GetTrans());
            }
            return;
        }


    }
}
