/*
 * Carries the title screen's shared devices: graphics, draw batch, task manager, database, sound,
 * mouse, keyboard and joystick input. The constructor stores each argument as given, with no null
 * check, and every getter returns that stored reference, so all code holding one instance works
 * with the same managers. It is a plain container with no behaviour of its own.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Keyboards;
using Ixralin.DB;
using Ralbetro.Xna.JoyStick;
namespace Ixralin.Title
{
    /// <summary>
    /// タイトルのデバイスの入れ物
    /// </summary>
    public class TitleDeviceObject
    {
        /// <summary>
        /// Each field is assigned once in the constructor and never replaced, since no setter
        /// exists.
        /// </summary>
        private GraphicsManager m_Graphics;
        private GraphicsBatchBase m_Batch;
        private TitleTaskManager m_TaskManager;
        private IxralinDB m_DB;
        private SoundManager m_Sound;
        private MouseManager m_Mouse;
        private KeyboardManager mKeyboardl;
        private XInputManager m_Joy;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TitleDeviceObject(GraphicsManager inGraphics,SoundManager inSound,
                                    MouseManager inMouse,GraphicsBatchBase inBaatch,
                                    TitleTaskManager inTaskManager,KeyboardManager inKeyboard,
                                    IxralinDB inDB,XInputManager inJoy)
        {
            // Assignment order does not matter, because each argument goes only to its own field.
            m_Mouse = inMouse;
            mKeyboardl = inKeyboard;
            m_Sound = inSound;
            m_Joy = inJoy;
           m_DB = inDB;
            m_Graphics = inGraphics;
            m_Batch = inBaatch;
            m_TaskManager = inTaskManager;
        }

        /// <summary>
        /// ジョイゲット
        /// </summary>
        public XInputManager Joy()
        {
            return m_Joy;
        }

        /// <summary>
        /// キーボードゲット
        /// </summary>
        public KeyboardManager Keyboard()
        {
            return mKeyboardl;
        }

        /// <summary>
        /// マウスのゲット
        /// </summary>
        public MouseManager Mouse()
        {
            return m_Mouse;
        }

        /// <summary>
        /// サウンドゲット
        /// </summary>
        public SoundManager Sound()
        {
            return m_Sound;
        }
        /// <summary>
        /// DBゲット
        /// </summary>
        public IxralinDB DB()
        {
            return m_DB;
        }

        /// <summary>
        /// グラフィックゲット
        /// </summary>
        public GraphicsManager Graphics()
        {
            return m_Graphics;
        }

        /// <summary>
        /// タスクマネージャーゲット
        /// </summary>
        public TitleTaskManager TaskManager()
        {
            return m_TaskManager;
        }
        /// <summary>
        /// タスクバッチゲット
        /// </summary>
        public GraphicsBatchBase Batch()
        {
            // The batch is typed as the base GraphicsBatchBase, so callers see only what that base
            // class exposes.
            return m_Batch;
        }
    }

}
