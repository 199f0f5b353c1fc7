/*
 * Runs as a title-screen task at TITLE_PlAY priority. On each Action it passes the title device's
 * graphics, mouse, sound, keyboard and pad input to the FormManager given at construction, so the
 * title forms update only while this task runs. The elapsed time is not passed on.
 */
using Microsoft.Xna.Framework;
using System;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Framework.XnaForms;

namespace Ixralin.Title.Task
{
    //--------------------------------------------------
    /// <summary>
    /// Xnaのタスク
    /// </summary>
    //--------------------------------------------------
    public class TitleAction : TitleTaskObject
    {
        private FormManager m_FormManager;
        //--------------------------------------------------
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        //--------------------------------------------------
        public TitleAction(FormManager inFormManager): base((int)TitleAdminPriority.TITLE_PlAY)
        {
            m_FormManager = inFormManager;
        }

        //--------------------------------------------------
        /// <summary>
        /// 動かす
        /// </summary>
        //--------------------------------------------------
        public override void Action(TimeSpan inTimeSpan, TitleDevice inLap)
        {
            m_FormManager.Action(inLap.Graphics(), inLap.Mouse(), inLap.Sound(), inLap.Keyboard(), inLap.XInput());
        }
    }
}
