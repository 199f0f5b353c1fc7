/* Name:IxralinMain 
 * Type:Class
 * ゲーム全体で一個の管理クラス
 * 
 * Extends: public class Game
 * 
 */


using Ixralin.Game;
using Microsoft.Xna.Framework;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;
using Ixralin.DB;
using Ixralin.Lib.Asset.Stage;
using Ixralin.Lib.File;
using Ralbetro.Xna.Asset;
using Ralbetro.Xna.JoyStick;
using Ralbetro.IO;

namespace Ixralin
{
	/// <summary>
	/// Root game object. The constructor loads or creates the global save and sets window options,
	/// and Initialize builds the managers and the device, then picks the first task. Update and
	/// Draw forward each frame to m_ThisTask, which OnTitleEvent swaps between title and game.
	/// </summary>
	public class IxralinMain : Microsoft.Xna.Framework.Game
	{
		public enum State
		{
			TITLE,
			GAME,
			CHUU,
			OPTION,
		}

		/* Field:MyLogger logger ログ*/
		private MyLogger m_Logger;

		/* Field:GlobalFile m_GlobalSave 共有ファイル*/
		private GlobalFile m_GlobalSave;

		/* Field:SystemManagerBase m_ThisTask このクラス自体の管理役*/
		private Ralbetro.Xna.Framework.SystemManagerBase m_ThisTask;

		/* Field:Boolean m_IsConntinue ゲームを続けるか選択肢*/
		private Boolean m_IsContinue;

		/* Field:int m_LoadSlot ロードを行うスロット場所*/
		private int m_LoadSlot;

		/* Field:IxralinDB m_DBManager データベース*/
		private IxralinDB m_DBManager;

		/* Field:XnaCoreGame m_Core XnaCoreのオブジェクト*/
		private XnaCoreGame m_Core;

		/* Field:KeyboardManager m_Keyboard キーボードのオブジェクト*/
		private KeyboardManager m_Keyboard;

		/* Field:Mouses m_Mouse マウスのオブジェクト*/
		private MouseManager m_Mouse;

		/* Field:GraphicsManager m_Graphics 描画オブジェクト*/
		private GraphicsManager m_Graphics;

		/* Field:SoundManager m_Sound サウンド再生オブジェクト*/
		private SoundManager m_Sound;

		private XInputManager m_Xinput;

		/* Field:IxralinDevice m_Device デバイス*/
		private IxralinDevice m_Device;

		/* Get: m_XnaCore XnaCoreのオブジェクトを取得する*/
		public XnaCoreGame GetCore()
		{
			return m_Core;
		}

		/* Method:IxralinMain 
		 * @param inLogger ロガー*/
		public IxralinMain(MyLogger inLogger)
		{
			m_Logger = inLogger;
			m_Logger.Info("RootConstruct Call");

			// -1 means no slot chosen; DEBUG configuration or SetLoadSlot replaces it before
			// MakeGame passes it on.
			m_LoadSlot = -1;

			//コンテンツ 箱の名前を「Content」に設定
			Content.RootDirectory = "Content";

			//XNA向けゲームの基本的な設定を行う
			m_Core = new XnaCoreGame(this);

			m_Logger.Info("ConfigLoader Start");
			//グローバルデータを取得
			var globalLoader = new SaveGlobalManager<GlobalFile>();
			// If the global file is missing or fails IsFileOK, defaults are saved straight away so
			// the next start finds a file.
			if (globalLoader.IsFileOK())
			{
				m_GlobalSave = globalLoader.Load();
			}
			else
			{
				m_GlobalSave = new GlobalFile();
				globalLoader.Save(m_GlobalSave);
			}

			m_Logger.Info("ConfigLoader End");

			//フルスクリーンかコンフィグに従うように
			m_Core.GetGraphicDeviceManager().IsFullScreen = m_GlobalSave.FullScreenFlag;

			//フルスクリーンではない場合背景描画ウィンドウサイズ指定
			m_Core.GetGraphicDeviceManager().PreferredBackBufferWidth = 800;
			m_Core.GetGraphicDeviceManager().PreferredBackBufferHeight = 600;

			m_Logger.Info("Construct Exit");
		}

		/* Method:Initialize コンパイいショール記述*/
		protected override void Initialize()
		{
			// Order matters: the managers are created from m_Core after its LoadContents, m_Device
			// must exist before MakeTitle or MakeGame build a task with it, and m_ThisTask must be
			// set before LoadContents at the end.
			m_Logger.Info("DB読み込み開始");
			//コンテンツが読み込み終わった後
			m_Core.LoadContents();

			m_Keyboard = new KeyboardManager(m_Core);
			m_Mouse = new MouseManager(m_Core);
			m_Graphics = new GraphicsManager(m_Core);
			m_Sound = new SoundManager(m_Core);
			m_Xinput = new XInputManager(m_Core);
			m_Device = new IxralinDevice(m_Graphics, m_Mouse, m_Sound,m_Core,m_Keyboard,m_Xinput, m_Logger,m_GlobalSave, OnTitleEvent);

			//各デバイスの初期化
			m_Xinput.LoadContents();
			m_Keyboard.LoadContents();
			m_Mouse.LoadContents();
			m_Graphics.LoadContents();
			m_Sound.LoadContents();

			// Built from m_Graphics, so it follows the graphics manager and its LoadContents.
			m_DBManager = new IxralinDB(m_Graphics);

			m_Logger.Info("DB読み込み終了");


			///fpsカウント強制か
			if (m_DBManager.GetConfig().GetThisMode().UseFPS)
			{
				// With UseFPS set, frames follow the display refresh at a fixed time step;
				// otherwise both are off and ElapsedGameTime varies per frame.
				m_Core.GetGraphicDeviceManager().SynchronizeWithVerticalRetrace = true;    // 垂直帰線同期の有無
				IsFixedTimeStep = true;// 固定タイムステップの有無;
			}
			else
			{
				m_Core.GetGraphicDeviceManager().SynchronizeWithVerticalRetrace = false;    // 垂直帰線同期の有無
				IsFixedTimeStep = false;// 固定タイムステップの有無;
			}

			m_Core.GetGraphicDeviceManager().ApplyChanges();

			if (m_DBManager.GetConfig().ThisMode == Lib.Asset.Config.WrapConfigXML.ConfigMode.DEBUG)
			{
				// DEBUG skips the title and starts a game from the configured slot; MakeGame picks
				// the test map.
				m_LoadSlot = m_DBManager.GetConfig().GetDebugMode().StartLoadSlot;
				MakeGame();
			}
			else
			{
				MakeTitle();
			}


			// Loads content for whichever task was just made, once, before the game loop starts.
			m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound,m_Xinput);
			base.Initialize();
		}

		/* Method:LoadContent */
		protected override void LoadContent()
		{
			m_Logger.Info("LoadContents Call");
			m_Logger.Info("LoadContents Exit");
		}

		/* Method:Update 毎フレーム呼ばれる*/
		protected override void Update(GameTime gameTime)
		{
			m_ThisTask.Action(gameTime.ElapsedGameTime, m_Keyboard, m_Mouse, m_Graphics, m_Sound,m_Xinput);
			base.Update(gameTime);
		}

		/* Method:Draw */
		protected override void Draw(GameTime gameTime)
		{
			// When IsOldAction returns false, the frame only calls base.Draw.
			if (m_ThisTask.IsOldAction())
			{
				m_ThisTask.Draw(gameTime.ElapsedGameTime, m_Keyboard, m_Mouse, m_Graphics, m_Sound,m_Xinput);
			}

			base.Draw(gameTime);
		}

		/// <summary>
		/// Disposes the current task but leaves m_ThisTask pointing at it.
		/// </summary>
		public void ReleaseThisTask()
		{
			if (m_ThisTask != null)
			{
				m_ThisTask.Dispose();
			}
		}

		/* Method:MakeTitle */
		public void MakeTitle()
		{
			// The old task is disposed before the new one exists, so only one of title and game is
			// alive at a time; the caller still has to run LoadContents on it.
			if (m_ThisTask != null)
			{
				m_ThisTask.Dispose();
			}
			m_ThisTask = new Ixralin.Title.TitleManager(m_Device);
		}

		/* Method:MakeGame*/
		public void MakeGame()
		{
			if (m_ThisTask != null)
			{
				m_ThisTask.Dispose();
			}

			// The load slot used is whatever m_LoadSlot holds now, which is -1 unless it was set.
			int startMap = 0;
			if (m_DBManager.GetConfig().ThisMode == Lib.Asset.Config.WrapConfigXML.ConfigMode.DEBUG)
			{
				startMap = m_DBManager.GetConfig().GetDebugMode().StartTestMapID;
			}
			else {
				startMap = m_DBManager.GetConfig().StartGameMapID;
			}

			m_ThisTask = new GameManager(m_Device,m_LoadSlot,startMap,false,OnTitleEvent);
		}

		/* Method:OnTitleEvent
		 * タイトルシステムから発生したイベント取得用
		 * @param inEvent イベント*/
		private void OnTitleEvent(IxralinMainEvent inEvent)
		{
			// EXIT ends the game loop. TITLE and GAME swap m_ThisTask and load its content
			// immediately, since Initialize has already run. Any other event throws
			// ArgumentException.
			switch (inEvent.GetEvent())
			{
				case IxralinMainEvent.Event.EXIT:
					this.Exit();
					break;
				case IxralinMainEvent.Event.TITLE:
					MakeTitle();
					m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound,m_Xinput);
					break;

				case IxralinMainEvent.Event.GAME:
					MakeGame();
					m_ThisTask.LoadContents(m_Keyboard, m_Mouse, m_Graphics, m_Sound,m_Xinput);
					break;
				default:
					//その他のイベントは void
					throw new System.ArgumentException();
			}

		}

		public delegate void Listener(IxralinMainEvent inObject);

		/* Method:UnloadContent */
		protected override void UnloadContent()
		{
		}

		/* Method:SetIsContinue コンティニューをするか
		 * @param isContinue*/
		public void SetIsContinue(bool isContinue)
		{
			m_IsContinue = isContinue;
		}

		/* Method:SetLoadSlot ロードスロット
		 * @param inNumber*/
		public void SetLoadSlot(int inNumber)
		{
			// Takes effect at the next MakeGame; in DEBUG mode Initialize sets it from the config
			// at startup.
			m_LoadSlot = inNumber;
		}

		/* DelagateProc 戻り値:void , 引数:なし*/
		private delegate void DelegateProc();
	}
}
