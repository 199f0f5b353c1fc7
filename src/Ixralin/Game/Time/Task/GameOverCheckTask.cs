/*
 * Checks on each call whether the time manager's remaining time has dropped below zero, and if so
 * shows the game-over form and plays the game-over music.
 */
using System;
using Ixralin.Game.Map.Time;
using Ralbetro.Xna.Framework.XnaForms;

namespace Ixralin.Game.Time.Task
{
    public class GameOverCheckTask : GameTaskObject
    {
        private const string SOUND = "Song/GameOver";
        private FormManager m_FormManager;
        private TimeManager m_TimeManager;
        
        public GameOverCheckTask(GameDevice inInit, TimeManager inTimeManager)
            : base(inInit, (int)GamePriority.GAME_OVER_CHECK)
        {
            m_FormManager = inInit.Form();
            m_TimeManager = inTimeManager;
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // The test is strictly below zero, so a remaining time of exactly zero does not
            // trigger it. The test runs again on every call while the time stays negative.
            if (m_TimeManager.GetRestTime() < TimeSpan.Zero)
            {
                var form = new GameOverForm(inLap.Graphics());
                form.ShowDialog();
                inLap.Sound().PlayMainSound(SOUND);
            }
        }
    }
}
