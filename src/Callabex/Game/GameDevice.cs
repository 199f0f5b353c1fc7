/*
 * Bundles the services that game objects share, so one GameDevice is passed around instead of each
 * dependency. The shadow batch, database, form manager, profiler and game event listener are fixed
 * at construction and returned as stored. The global file, logger, input, sound and graphics are
 * fetched from IxralinDevice on each call. Events are routed the same way: main-loop events go to
 * IxralinDevice and game events go to GameEventListener.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Keyboards;
using Ralbetro.IO;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework;
using Callabex.Lib.Shadow;
using Callabex.Lib.File;
using Callabex.Lib.Shadow;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Graphics.Model2Ds;
using Callabex.DB;
using Ralbetro.Xna.Framework.XnaForms;
using Callabex.Game.Listener;

namespace Callabex.Game
{
    //このゲーム内で大抵のライブラリを「一つだけ」所有するクラス。
    //2重で取る必要のあるライブラリは入れません
    #region -- GameDevice --
    public class GameDevice : IOptionDevice
    {
        #region -- 変数 --
        /// <summary>
        /// The batch that game objects add their drawables to each frame, as AbsorbingObject and
        /// PlanetSun do through Batch().
        /// </summary>
        private ShadowBatch m_Batch;
        private IxralinDevice m_Device;
        private IxralinDB m_DB;
        private DrawProfilerString m_Profiler;
        private FormManager m_FormManager;
        private GameEventListener m_GameListener;
        #endregion

        #region -- 公開関数 --
        //--Creator--
        public GameDevice(IxralinDevice inDevice, IxralinDB inDB,
            FormManager inForm,DrawProfilerString inProfiler,GameEventListener inListener,
            ShadowBatch inBaatch)
        {
            // Arguments are stored without checks; a null one only fails when its accessor's
            // result is first used.
            m_GameListener = inListener;
            m_Batch = inBaatch;
            m_Device = inDevice;
            m_DB = inDB;
            m_FormManager = inForm;
            m_Profiler = inProfiler;
        }
        /// <summary>
        /// Forwards to the underlying IxralinDevice; game code raises main-loop events through here
        /// rather than holding that device.
        /// </summary>
        public void IxralinMainListener(Callabex.Listner.IxralinEventBase inEvent)
        {
            m_Device.IxralinMainListener(inEvent);
        }
        public void GameListener(GameEventBase inEvent)
        {
            // Game events go to the listener passed in at construction, not to IxralinDevice.
            m_GameListener.Invoke(inEvent);
        }
        //プロファイル
        public GlobalFile Global()
        {
            // Unlike the stored fields, this comes from IxralinDevice on every call.
            return m_Device.Global();
        }
        public DrawProfilerString Profiler()
        {
            return m_Profiler;
        }
        public IxralinDB DB()
        {
            return m_DB;
        }
        public MyLogger Logger()
        {
            return m_Device.Logger();
        }
        /// <summary>
        /// The accessors below all delegate to IxralinDevice, so they return whatever that device
        /// currently holds on every call.
        /// </summary>
        public XInputManager XInput()
        {
            return m_Device.XInput();
        }
        public KeyboardManager Keyboard()
        {
            return m_Device.Keyboard();
        }
        public MouseManager Mouse()
        {
            return m_Device.Mouse();
        }
        public Ralbetro.Xna.Sound.SoundManager Sound()
        {
            return m_Device.Sound();
        }
        public GraphicsManager Graphics()
        {
            return m_Device.Graphics();
        }
        //シャーデーバッチ
        public ShadowBatch Batch()
        {
            // Returns the same batch every time; it is not taken from IxralinDevice like the
            // graphics and input accessors are.
            return m_Batch;
        }
        //フォーム
        public FormManager Form()
        {
            return m_FormManager;
        }
        #endregion
    }
    #endregion
}
