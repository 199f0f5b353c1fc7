/*
 * Base for screen-wide managers, such as title or game. It holds the core it was given and
 * receives the keyboard, mouse, graphics, sound and XInput managers on each call. The base Action
 * updates that core, so an override should call it before reading input. Draw and Dispose must be
 * supplied by each subclass.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;

namespace Ralbetro.Xna.Framework
{
    /// <summary>
    /// 画面全体を受け持つマネージャー(タイトル、ゲーム)の基底
    /// </summary>
    public abstract class SystemManagerBase
    {
        private XnaCore m_Core;

        protected SystemManagerBase(XnaCore inCore)
        {
            m_Core = inCore;
        }

        /// <summary>
        /// 最初のActionの前に1度呼ばれる
        /// </summary>
        public virtual void LoadContents(KeyboardManager inKey, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSound, XInputManager inXInput)
        {
        }

        /// <summary>
        /// 更新。基底はコアのマネージャー(入力)を更新するので、派生は入力を読む前に呼ぶ
        /// </summary>
        public virtual void Action(TimeSpan inTime, KeyboardManager inKey, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSound, XInputManager inXInput)
        {
            // An override of Action that skips base leaves the core's managers unrefreshed for
            // that frame.
            m_Core.Update();
        }

        /// <summary>
        /// 描画
        /// </summary>
        public abstract void Draw(TimeSpan inTime, KeyboardManager inKey, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSound, XInputManager inXInput);

        public abstract void Dispose();
    }
}
