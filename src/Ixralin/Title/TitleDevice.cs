/*
 * Service bundle handed to title-screen tasks. The batch, task manager, database and form manager
 * given at construction are returned directly. The listener, global file, logger, input devices,
 * sound and graphics are forwarded to the wrapped IxralinDevice on every call.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using IxralinMain = Ixralin.Main.IxralinMain;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ixralin.Lib.File;
using Ralbetro.Xna.Graphics.Batch;
using Ixralin.DB;
namespace Ixralin.Title
{
	public class TitleDevice : IOptionDevice
	{
		private GraphicsBatchBase m_Batch;
		private TitleTaskManager m_TaskManager;
		private IxralinDB m_DB;
		/// <summary>
		/// The accessors go to this device on each call instead of caching, so they return whatever
		/// it holds at that moment.
		/// </summary>
		private IxralinDevice m_Device;
		private FormManager m_FormManager;
		public TitleDevice( IxralinDevice inDevice, GraphicsBatchBase inBaatch, TitleTaskManager inTaskManager, FormManager inFormManager, IxralinDB inDB )
		{
			m_Device = inDevice;
			m_DB = inDB;
			m_Batch = inBaatch;
			m_FormManager = inFormManager;
			m_TaskManager = inTaskManager;
		}
		public FormManager Form()
		{	return m_FormManager;
		}
		public IxralinMain.Listener Listener()
		{	return m_Device.Listener();
		}
		public GlobalFile Global()
		{	return m_Device.Global();
		}
		public MyLogger Logger()
		{	return m_Device.Logger();
		}
		public XInputManager XInput()
		{	return m_Device.XInput();
		}
		public KeyboardManager Keyboard()
		{	return m_Device.Keyboard();
		}
		public MouseManager Mouse()
		{	return m_Device.Mouse();
		}
		public SoundManager Sound()
		{	return m_Device.Sound();
		}
		public IxralinDB DB()
		{	return m_DB;
		}
		public GraphicsManager Graphics()
		{	return m_Device.Graphics();
		}
		public TitleTaskManager TaskManager()
		{	return m_TaskManager;
		}
		public GraphicsBatchBase Batch()
		{	return m_Batch;
		}
	}
}
