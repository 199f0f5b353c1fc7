/*
 * Services for the title screen, built by the caller from the shared device plus the
 * title-specific parts. Input, sound, graphics, logging, global file and the main listener all
 * come from the IxralinDevice. The batch, task manager, form manager and DB are the instances
 * passed to the constructor.
 */
using Callabex.DB;
using Callabex.Lib.File;
using Callabex.Listner;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;

namespace Callabex.Title
{
    /// <summary>
    /// Title-screen device. It owns the batch, task manager, form manager and DB it is given, and
    /// forwards everything else to the shared IxralinDevice.
    /// </summary>
    public class TitleDevice : IOptionDevice
    {
        private GraphicsBatchBase m_Batch;

        private TitleTaskManager m_TaskManager;
        private IxralinDB m_DB;

        private IxralinDevice m_Device;
        private FormManager m_FormManager;

        public TitleDevice(IxralinDevice inDevice, GraphicsBatchBase inBaatch, TitleTaskManager inTaskManager, FormManager inFormManager, IxralinDB inDB)
        {
            m_Device = inDevice;
           m_DB = inDB;
            m_Batch = inBaatch;
            m_FormManager = inFormManager;
            m_TaskManager = inTaskManager;

        }

        public FormManager Form()
        {
            return m_FormManager;
        }

        /// <summary>
        /// Title code sends events to the main game listener through this forwarder. For example,
        /// an IxralinEventTitle reports kind TITLE.
        /// </summary>
        public void IxralinMainListener(IxralinEventBase inEvent)
        {
            m_Device.IxralinMainListener(inEvent);
        }

        public GlobalFile Global()
        {
            return m_Device.Global();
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

        /// <summary>
        /// Returns the DB given to the constructor rather than asking the shared device for one.
        /// </summary>
        public IxralinDB DB()
        {
            return m_DB;
        }

        public GraphicsManager Graphics()
        {
            return m_Device.Graphics();
        }

        public TitleTaskManager TaskManager()
        {
            return m_TaskManager;
        }

        public GraphicsBatchBase Batch()
        {
            return m_Batch;
        }
    }
}
