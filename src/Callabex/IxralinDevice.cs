using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ralbetro.Xna.Sound ;
using Ralbetro.Xna.JoyStick ;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna;
using Callabex.Lib.File;
using Callabex.Listner ;

namespace Callabex
{
    /// <summary>
    /// Chlg全体アクセスビこれ１つでＯＫ
    /// </summary>
    public class IxralinDevice
    {
        /// <summary>
        /// グラフィックアクセス
        /// </summary>
        private GraphicsManager m_GraphicsManager;
        /// <summary>
        /// マウスアクセス
        /// </summary>
        private MouseManager m_MouseManager;
        /// <summary>
        /// サウンドアクセス
        /// </summary>
        private SoundManager m_SoundManager;
        /// <summary>
        /// コアアクセス
        /// </summary>
        private XnaCore m_Core;
        /// <summary>
        /// キーボードアクセス
        /// </summary>
        private KeyboardManager m_KeyboardManager;
        /// <summary>
        /// 振動アクセス
        /// </summary>
        private XInputManager m_InputManager;
        /// <summary>
        /// ロガー
        /// </summary>
        private MyLogger m_Logger;
        /// <summary>
        /// グローバルSAVE
        /// </summary>
        private GlobalFile m_Global;
        /// <summary>
        /// リスナー
        /// </summary>
        private IxralinEventListener m_Listener;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxralinDevice(GraphicsManager inGraphics, MouseManager inMouse, SoundManager inSound,
            XnaCore inCore, KeyboardManager key, XInputManager inJoy, MyLogger inLogger,
            GlobalFile inSave, IxralinEventListener inListener)
        {
            // Every collaborator is stored as given with no null check, so a null argument only
            // fails later when the matching accessor's result is used.
            this.m_GraphicsManager = inGraphics;
            this.m_MouseManager = inMouse;
            this.m_SoundManager = inSound;
            this.m_Core = inCore;
            this.m_KeyboardManager = key;
            this.m_InputManager = inJoy;
            this.m_Logger = inLogger;
            this.m_Global = inSave;
            this.m_Listener = inListener;
        }
        /// <summary>
        /// XInput
        /// </summary>
        /// <returns></returns>
        public XInputManager XInput()
        {
            // The accessors below hand out the shared instances passed to the constructor, so
            // every caller sees the same manager state.
            return this.m_InputManager;
        }
        /// <summary>
        /// ログ出力口
        /// </summary>
        /// <returns></returns>
        public MyLogger Logger()
        {
            return this.m_Logger;
        }
        /// <summary>
        /// グローバルファイル
        /// </summary>
        public GlobalFile Global()
        {
            return m_Global;
        }

        /// <summary>
        /// タスクから
        /// </summary>
        /// <param name="inEvent"></param>
        public void IxralinMainListener( IxralinEventBase inEvent )
        {
            // Forwards a task's event to the listener given at construction; in IxralinMain that is
            // OnTitleEvent, which may dispose the current task and replace it.
            this.m_Listener.Invoke(inEvent) ;
        }

        /// <summary>
        /// コア取得
        /// </summary>
        /// <returns></returns>
        public XnaCore Core()
        {
            return this.m_Core;
        }

        /// <summary>
        /// キーボード取得
        /// </summary>
        /// <returns></returns>
        public KeyboardManager Keyboard()
        {
            return this.m_KeyboardManager;
        }

        /// <summary>
        /// マウス取得
        /// </summary>
        /// <returns></returns>
        public MouseManager Mouse()
        {
            return this.m_MouseManager;
        }

        /// <summary>
        /// サウンド取得
        /// </summary>
        /// <returns></returns>
        public SoundManager Sound()
        {
            return this.m_SoundManager;
        }

        /// <summary>
        /// グラフィック取得
        /// </summary>
        /// <returns></returns>
        public GraphicsManager Graphics()
        {
            return this.m_GraphicsManager;
        }
    }
}
