/*
 * Title screen module. The constructor builds the form manager, database, graphics batch, device
 * bundle and task manager, and shows the title form. It then sets sound volumes from the
 * database's current config mode, starts the title music, and adds an action task and a draw task.
 * Each frame, Action clears the batch and runs the tasks, and Draw renders the batch. GotoNewGame
 * and Exit leave the screen by raising a main event through the device's listener.
 */
using System;
using Ixralin.DB;
using Ixralin.Lib.File;
using Ixralin.Title.Forms;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;
using Ixralin.Title.Task;

namespace Ixralin.Title
{    
    /// <summary>
    /// タイトル画面を管理するモジュール
    /// </summary>
    public class TitleManager: SystemManagerBase
    {
        private const string MAIN_SOUND = "Song/Title";
        private const string SKIN = "Skin/";
        private TitleForm m_TitleForm;
        private FormManager m_FormManager;
        private GraphicsBatchBase m_ShadowManager;
        private TitleTaskManager m_TaskManager;
        private TitleDevice m_Device;
        private IxralinDB m_DB;

        public TitleManager(IxralinDevice inDevice)
            :base(inDevice.Core())
        {
            // The task manager is created before the device bundle, since TitleDevice receives it;
            // the two root tasks are added only at the end of the constructor.
            m_TaskManager = new TitleTaskManager();
            m_FormManager = new GameFormManager(inDevice.Graphics());
            // The form manager starts in the control mode stored in the global settings, the same
            // flag the options dialog writes.
            m_FormManager.SetLogicMode(inDevice.Global().LogicFlag);
            m_DB = new IxralinDB(inDevice.Graphics());
            var creater = new Ixralin.Lib.File.GraphicsBatchCreator();
            m_ShadowManager = creater.Create(inDevice.Graphics(), inDevice.Mouse());
            // Bundles the shared services so the title form and the draw task reach them through
            // one object.
            m_Device = new TitleDevice(inDevice, m_ShadowManager, m_TaskManager, m_FormManager, m_DB);
            m_TitleForm = new TitleForm(this, m_FormManager, m_Device);            
            m_FormManager.ShowDesktopForm(m_TitleForm);
            // Volumes come from the database's current config mode, so they can be set only after
            // m_DB exists.
            inDevice.Sound().SetMainVolume(m_DB.GetConfig().GetThisMode().BGMVolume);
            inDevice.Sound().SetSEVolume(m_DB.GetConfig().GetThisMode().SEVolume);
            inDevice.Sound().PlayMainSound(MAIN_SOUND);
            m_TaskManager.AddRootChild(new TitleAction(m_FormManager));
            m_TaskManager.AddRootChild(new TitleDraw(m_Device, m_FormManager));
        }

        public override void Action(TimeSpan inTime, KeyboardManager key,
            MouseManager inMouse, GraphicsManager inGraphics,
            SoundManager inSoundMr, XInputManager inXInput)
        {
            m_Device.Logger().Info("Action Call");
            // Clearing first means nothing queued in the previous frame carries over into this
            // one.
            m_ShadowManager.Clear();
            base.Action(inTime, key, inMouse, inGraphics, inSoundMr, inXInput);
            m_TaskManager.Action(inTime, m_Device);
            m_Device.Logger().Info("Action Exit");
        }

        public FormManager GetFormManager()
        {
            return m_FormManager;
        }

        /// <summary>
        /// ニューゲームへ
        /// </summary>
        public void GotoNewGame()
        {
            // Only raises the event; the listener decides what happens next. Exit works the same
            // way with the EXIT event.
            m_Device.Listener().Invoke(new IxralinMainEvent(IxralinMainEvent.Event.GAME));
        }

        public IxralinDB GetGameDB()
        {
            return m_DB;
        }

        public void Exit()
        {
            m_Device.Listener().Invoke(new IxralinMainEvent(IxralinMainEvent.Event.EXIT));
        }
        
        public override void Draw(TimeSpan inTime, KeyboardManager key, MouseManager inMouse,
            GraphicsManager inGraphics, SoundManager inSoundMr, XInputManager inJoy)
        {
            m_Device.Logger().Info("Draw Call");
            // The graphics manager is updated before the batch draws.
            inGraphics.DrawUpdate();
            m_ShadowManager.Action(inGraphics, inTime);
            m_Device.Logger().Info("Draw Exit");
        }

        public override void Dispose()
        {
        }
    }    
}
