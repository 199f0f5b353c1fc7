/*
 * Bundles the shared device services: graphics, mouse, keyboard, XInput pad, sound, core, logger,
 * global save file and listener. They are all supplied once in the constructor and returned
 * unchanged by accessors. There are no setters, so each reference stays fixed for the object's
 * lifetime.
 */
using Ixralin.Lib.File;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;

namespace Ixralin {
	public class IxralinDevice {
		private GraphicsManager m_GraphicsManager;
		private MouseManager m_MouseManager;
		private SoundManager m_SoundManager;
		private Ralbetro.Xna.XnaCore m_Core;
		private KeyboardManager m_KeyboardManager;
		private XInputManager m_InputManager;
		private MyLogger m_Logger;
		private GlobalFile m_Global;
		private IxralinMain.Listener m_Listener;

		/// <summary>
		/// Each argument is stored as given with no null check, so a null passed here comes back
		/// from its accessor. The keyboard arrives as key, the XInput manager as inJoy and the
		/// global file as inSave.
		/// </summary>
		public IxralinDevice(GraphicsManager inGraphics, MouseManager inMouse, SoundManager inSound,
			Ralbetro.Xna.XnaCore inCore, KeyboardManager key, XInputManager inJoy, MyLogger inLogger,
			GlobalFile inSave,IxralinMain.Listener inListener) {
			m_GraphicsManager = inGraphics;
			m_MouseManager = inMouse;
			m_SoundManager = inSound;
			m_Core = inCore;
			m_KeyboardManager = key;
			m_InputManager = inJoy;
			m_Logger = inLogger;
			m_Global = inSave;
			m_Listener = inListener;
		}

		public XInputManager XInput() {
			return m_InputManager;
		}
		public MyLogger Logger() {
			return m_Logger;
		}
		public GlobalFile Global() {
			return m_Global;
		}
		public IxralinMain.Listener Listener() {
			return m_Listener;
		}
		public Ralbetro.Xna.XnaCore Core() {
			return m_Core;
		}

		public KeyboardManager Keyboard() {
			return m_KeyboardManager;
		}
		public MouseManager Mouse() {
			return m_MouseManager;
		}
		public SoundManager Sound() {
			return m_SoundManager;
		}
		public GraphicsManager Graphics() {
			return m_GraphicsManager;
		}
	}
}
