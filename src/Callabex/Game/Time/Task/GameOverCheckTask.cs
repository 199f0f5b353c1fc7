/*
 * Checks the remaining game time each frame, and once it drops below zero shows the game-over
 * form, plays the game-over song and disposes this task.
 */
using System;
using Callabex.Game.Map.Time;
using Ralbetro.Xna.Framework.XnaForms;

namespace Callabex.Game.Time.Task
{
    /// <summary>
    /// タイムアップでゲームオーバータスク
    /// </summary>
    public class GameOverCheckTask : GameTaskObject
    {
        private FormManager m_FormManager;
        private TimeManager m_TimeManager;
        private const string SOUND = "Song/GameOver";
        /// <summary>
        /// FormとAsset
        /// </summary>
        public GameOverCheckTask(GameDevice inInit, TimeManager inTimeManager)
            : base(inInit, (int)GamePriority.GAME_OVER_CHECK)
        {
            m_FormManager = inInit.Form();
            m_TimeManager = inTimeManager;
        }
        /// <summary>
        /// タイムアップチェック
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Strictly below zero: a remaining time of exactly zero does not end the game yet.
            if (m_TimeManager.GetRestTime() < TimeSpan.Zero)
            {
                GameOverForm main = new GameOverForm(inLap);
                inLap.Form().Show(main);
                inLap.Sound().PlayMainSound(SOUND);
                Dispose();
            }
        }
    }
}
