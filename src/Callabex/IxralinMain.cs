/*
 * The XNA game class that owns one current task, either the title screen or the game, and forwards
 * every Update and Draw to it along with the shared input, graphics and sound managers. The
 * constructor loads or creates the global settings file and sets the back buffer. Initialize
 * builds the managers, wraps them in an IxralinDevice whose listener is OnTitleEvent, loads the
 * DB, applies frame timing and picks the first task. Later switches arrive as events through that
 * listener: the old task is disposed, the new one built, and its LoadContents called before the
 * next frame uses it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Ralbetro.Xna;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Framework;
using Callabex.Game;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.JoyStick;
using Callabex.DB;
using Ralbetro.IO;
using Callabex.Lib.File;
using Callabex.Title;
using Callabex.Listner;

namespace Callabex
{
    /// <summary>
    /// ゲームのメイン
    /// </summary>
    public class IxralinMain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private MyLogger m_Logger;
        /// <summary>
        /// グローバルSAVE
        /// </summary>
        private GlobalFile m_GlobalSave;
        /// <summary>
        /// このタスク
        /// </summary>
        private SystemManagerBase m_ThisTask;
        /// <summary>
        /// 続きからか
        /// </summary>
        private bool m_IsContinue;
        /// <summary>
        /// ロードスロット
        /// </summary>
        private int m_LoadSlot;
        /// <summary>
        /// ゲームDB
        /// </summary>
        private IxralinDB m_DBManager;
        /// <summary>
        /// コア
        /// </summary>
        private XnaCoreGame m_Core;

        /// <summary>
        /// キーボードマネージャー
        /// </summary>
        private KeyboardManager m_Keyboard;
        /// <summary>
        /// マウス
        /// </summary>
        private MouseManager m_Mouse;
        /// <summary>
        /// グラフィック
        /// </summary>
        private GraphicsManager m_Graphics;
        /// <summary>
        /// サウンド
        /// </summary>
        private SoundManager m_Sound;
        /// <summary>
        /// Xinput
        /// </summary>
        private XInputManager m_Xinput;

        /// <summary>
        /// 全アプリで使う情報
        /// </summary>
        private IxralinDevice m_Device;

        /// <summary>
        /// コア取得
        /// </summary>
        /// <returns></returns>
        public XnaCoreGame GetCore()
        {
            return this.m_Core;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxralinMain(MyLogger inLogger)
            : base()
        {
            this.m_Logger = inLogger;

            this.m_Logger.Info("RootConstruct Call");
            // -1 is the slot passed to GameManager unless SetLoadSlot or the title-skip debug
            // setting changes it first.
            m_LoadSlot = -1;

            // Content assets are resolved under the Content folder.
            this.Content.RootDirectory = "Content";

            // 実行中のゲームにインスタンスを追加します。
            m_Core = new XnaCoreGame(this);

            //Setting読み込み
            this.m_Logger.Info("ConfigLoader Start");
            SaveGlobalManager<GlobalFile> saveGlobal = new SaveGlobalManager<GlobalFile>();
            // An existing settings file is loaded; otherwise defaults are created and written at
            // once so the next start finds the file.
            if (saveGlobal.IsFileOK())
            {
                this.m_GlobalSave = saveGlobal.Load();
            }
            else
            {
                this.m_GlobalSave = new GlobalFile();
                saveGlobal.Save(m_GlobalSave);
            }
            this.m_Logger.Info("ConfigLoader End");

            //画面設定
            this.m_Core.GetGraphicDeviceManager().IsFullScreen = m_GlobalSave.FullScreenFlag ;
            // Full screen comes from the saved settings while the back buffer is always 800 by
            // 600; ApplyChanges in Initialize commits these with the frame-timing choice.
            this.m_Core.GetGraphicDeviceManager().PreferredBackBufferWidth = 800;
            this.m_Core.GetGraphicDeviceManager().PreferredBackBufferHeight = 600;
            this.m_Logger.Info("Construct Exit");
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Initialize()
        {
            //DBを読み込む
            this.m_Logger.Info("DB読み込み開始");
            // The core's content is loaded before the managers that are built on it.
            m_Core.LoadContents();
            this.m_Keyboard = new KeyboardManager(m_Core);
            this.m_Mouse = new MouseManager(m_Core);
            this.m_Graphics = new GraphicsManager(m_Core);
            this.m_Sound = new SoundManager(m_Core);
            this.m_Xinput = new XInputManager(m_Core);
            // The device only stores references, so it can be built before the managers load; its
            // listener is what lets tasks reach OnTitleEvent.
            this.m_Device = new IxralinDevice(m_Graphics,
                m_Mouse, m_Sound, m_Core, m_Keyboard, m_Xinput, m_Logger, this.m_GlobalSave,
                new IxralinEventListener( this.OnTitleEvent ));
            this.m_Xinput.LoadContents();
            this.m_Keyboard.LoadContents();
            this.m_Mouse.LoadContents();
            this.m_Graphics.LoadContents();
            this.m_Sound.LoadContents();
            // The DB is built from the graphics manager after it has loaded, and supplies the
            // config read below.
            this.m_DBManager = new IxralinDB(m_Graphics);
            this.m_Logger.Info("DB読み込み終了");
            //FPS
            if (m_DBManager.GetConfig().GetThisMode().UseFPS)
            {
                // UseFPS turns on vertical sync and a fixed time step together; when it is off,
                // both are disabled and Update and Draw run as often as the machine allows.
                this.m_Core.GetGraphicDeviceManager().SynchronizeWithVerticalRetrace = true;
                this.IsFixedTimeStep = true;
            }
            else
            {
                this.m_Core.GetGraphicDeviceManager().SynchronizeWithVerticalRetrace = false;
                this.IsFixedTimeStep = false;
            }

            this.m_Core.GetGraphicDeviceManager().ApplyChanges();

            // Title skip starts the game directly from the debug start load slot; otherwise the
            // title screen is the first task.
            if (m_DBManager.GetConfig().GetThisMode().TitleSkip)
            {
                this.m_LoadSlot = m_DBManager.GetConfig().GetDebugMode().StartLoadSlot;
                MakeGame();
            }
            else
            {
                MakeTitle();
            }
            // Whichever task was chosen gets its LoadContents here with the same managers later
            // passed to Action and Draw; OnTitleEvent repeats this call after each switch.
            this.m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound, m_Xinput);

            base.Initialize();
        }

        /// <summary>
        /// コンテンツを読み込みます
        /// </summary>
        protected override void LoadContent()
        {
            m_Logger.Info("LoadContents Call");
            m_Logger.Info("LoadContents Exit");
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Update(GameTime gameTime)
        {
            // Update and Draw each log twice per frame through the info logger.
            m_Logger.Info("Update Call");

            // With a fixed time step, ElapsedGameTime is the target step; otherwise it is the real
            // time since the last update.
            m_ThisTask.Action(gameTime.ElapsedGameTime,
                m_Keyboard, m_Mouse, m_Graphics, m_Sound, m_Xinput);
            base.Update(gameTime);
            m_Logger.Info("Update Exit");
        }

        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Draw(GameTime gameTime)
        {
            m_Logger.Info("Draw Call");

            m_ThisTask.Draw(gameTime.ElapsedGameTime ,
                m_Keyboard, m_Mouse, m_Graphics, m_Sound, m_Xinput);
            base.Draw(gameTime);

            m_Logger.Info("Draw Exit");
        }

        /// <summary>
        /// 現在のタスクを開放する
        /// </summary>
        public void ReleaseThisTask()
        {
            // The null check covers calls made before any task exists.
            if( m_ThisTask != null )
            {
                m_ThisTask.Dispose();
            }
        }

        /// <summary>
        /// タイトル作成
        /// </summary>
        public void MakeTitle()
        {
            // The old task is disposed before the title replaces it; LoadContents is left to the
            // caller.
            if (m_ThisTask != null)
            {
                m_ThisTask.Dispose();
            }
            this.m_ThisTask = new TitleManager(this.m_Device);
        }

        /// <summary>
        /// ゲーム作成
        /// </summary>
        public void MakeGame()
        {
            if (m_ThisTask != null)
            {
                m_ThisTask.Dispose();
            }
            int startMap = 0;
            // TEST mode starts from the debug test map; every other mode starts from the
            // configured game start map.
            if ( m_DBManager.GetConfig().ThisMode ==
                Callabex.Lib.Asset.Config.WrapConfigXML.ConfigMode.TEST )
            {
                startMap = m_DBManager.GetConfig().GetDebugMode().StartTestMapID;
            }
            else
            {
                startMap = m_DBManager.GetConfig().StartGameMapID;
            }

            // GameManager receives the load slot set earlier; map 0 is added first and MapExchange
            // then moves to startMap.
            GameManager gameMr = new GameManager(m_Device,
                m_LoadSlot , false );
            gameMr.AddMap(0);
            gameMr.MapExchange(startMap);
            this.m_ThisTask = gameMr;
        }

        /// <summary>
        /// Receives the events tasks send through IxralinDevice.IxralinMainListener and switches or
        /// ends the current task.
        /// </summary>
        private void OnTitleEvent( IxralinEventBase inEvent )
        {
            switch( inEvent.GetEvent() )
            {
                case IxralinEventBase.Event.EXIT:
                    // Exit asks XNA to close the game; the current task is not disposed here.
                    this.Exit();
                    break;
                case IxralinEventBase.Event.TITLE:
                    MakeTitle();
                    // MakeTitle and MakeGame do not load content themselves, so each switch calls
                    // LoadContents right after, just as Initialize does.
                    this.m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound, m_Xinput);
                    break;
                case IxralinEventBase.Event.GAME:
                    MakeGame();
                    this.m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound, m_Xinput);
                    break;
                default:
                    // Any event other than EXIT, TITLE or GAME throws ArgumentException back to
                    // the task that sent it.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// UnloadContent
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// 続きからかセット
        /// </summary>
        /// <param name="isContinue"></param>
        public void SetIsContinue(bool isContinue)
        {
            m_IsContinue = isContinue;
        }
        /// <summary>
        /// ロードスロットセット
        /// </summary>
        /// <param name="inNumber"></param>
        public void SetLoadSlot(int inNumber)
        {
            // Sets the slot that the next MakeGame passes to GameManager.
            m_LoadSlot = inNumber;
        }

        /// <summary>
        /// Delegate
        /// </summary>
        private delegate void DelegateProc();
    }
}
