/*
 * Each frame, asks the game's FormManager to draw its forms with the current mouse and graphics,
 * and adds every returned drawable to the shared batch.
 */
using System;
using Ralbetro.Xna.Framework.XnaForms;

namespace Ixralin.Game.Map.Task
{
    public class GameFormDrawTask : GameTaskObject
    {
        FormManager m_FormManager;

        public GameFormDrawTask(GameDevice inInit)
            : base(inInit, (int)GamePriority.GAME_FORM_DRAW)
        {
            m_FormManager = inInit.Form();
        }

        public override void Action(TimeSpan inTimeSpan, GameDevice inLap)
        {
            foreach (var elem in m_FormManager.Draw(inLap.Mouse(), inLap.Graphics()))
            {
                inLap.Batch().Add(elem);
            }
        }
    }
}
