/*
 * Bundles the services a game task needs behind IOptionDevice, and is the object passed to tasks
 * as inInit and inLap. Listener, global file, logger, input, sound and graphics are forwarded to
 * the wrapped IxralinDevice on every call. The batch, database, profiler and form manager are the
 * instances given to the constructor. Nothing is created here, so each accessor returns whatever
 * its source holds at the time of the call.
 */
using System.Windows.Forms;
using Ixralin.DB;
using Ixralin.Lib;
using Ixralin.Lib.File;
using Ralbetro.Lib;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;
using Ixralin.Lib.Shadow;

namespace Ixralin.Game
{
    /// <summary>
    /// ゲームウィンドウを制作しているチュートリアルのため
    /// Mainに機能を置かず、機能クラスを別に置く
    /// 機能クラスを置くことで、ゲーム用のクラスを作り、
    /// 分離しやすいように
    /// </summary>
    public class GameDevice : IOptionDevice
    {
        ShadowBatch m_Batch;
        IxralinDevice m_Device;
        IxralinDB m_DB;
        DrawProfilerString m_Profiler;
        FormManager m_FormManager;

        /// <summary>
        /// No argument is checked for null; a null given here shows up only when the matching
        /// accessor's result is used.
        /// </summary>
        public GameDevice(IxralinDevice inDevice, IxralinDB inDB, FormManager inForm, DrawProfilerString inProfiler, ShadowBatch inBaatch)
        {
            m_Batch = inBaatch;
            m_Device = inDevice;
            m_DB = inDB;
            m_FormManager = inForm;
            m_Profiler = inProfiler;
        }

        #region IOptionDevice メンバー

        public IxralinMain.Listener Listener()
        {
            return m_Device.Listener();
        }

        public GlobalFile Global()
        {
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

        public SoundManager Sound()
        {
            return m_Device.Sound();
        }

        public Ralbetro.Xna.Graphics.GraphicsManager Graphics()
        {
            return m_Device.Graphics();
        }

        /// <summary>
        /// This is the batch that tasks such as GameFormDrawTask, TreeFireState and TornadeObject
        /// add their drawables to each frame.
        /// </summary>
        public ShadowBatch Batch()
        {
            return m_Batch;
        }

        public FormManager Form()
        {
            return m_FormManager;
        }
        #endregion
    }
}
