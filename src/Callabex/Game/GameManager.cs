/*
 * Builds one game session on top of the device it is given and runs it each frame. The constructor
 * creates the database, shadow batch, form manager and profiler, and bundles them into a shared
 * GameDevice. That device also carries a listener that routes events back to OnEvent. A task
 * manager gets the time and gold managers as root children, and every map later made by AddMap
 * joins the same tree stopped. Only one map is current at a time. MapExchange, called directly or
 * through a map-change event, stops the old map, swaps forms and music, and plays the new one.
 * Action clears the draw batch and runs the task tree, then Draw flushes the batch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.JoyStick;
using Ralbetro.IO.Time;
using Callabex.DB;
using Callabex.Game.Map;
using Callabex.Game.Time;
using Callabex.Game.Gold;
using Callabex.Lib.Shadow;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;

namespace Callabex.Game
{
	/// <summary>
	/// ゲーム時管理
	/// </summary>
	public class GameManager : Ralbetro.Xna.Framework.SystemManagerBase
	{
		#region 定数、定義
		private const int TABLE_SIZE = 12;
		/// <summary>
		/// 定義ファイル
		/// </summary>
		const string DEFINE_FILE = "XML/Define";
        static readonly TimeSpan BATTLE_CHECK_INTERVAL = new TimeSpan(0, 0, 0, 0, 500);
		#endregion


		#region 変数
		System.Random m_Random;

		/// <summary>
		/// 動かすためのメソッド管理
		/// </summary>
		private GameTaskManager m_TaskManager;

		/// <summary>
		/// ゲームオブジェクト
		/// </summary>
		private List<MapObject> m_MapObjects;

		/// <summary>
		/// 現在のゲームオブジェクト
		/// </summary>
		private MapObject m_ThisMap;

		/// <summary>
		/// 共通データ
		/// </summary>
		private GameDevice m_Device;

		/// <summary>
		/// 時間管理
		/// </summary>
		private TimeManager m_Time;

		/// <summary>
		/// ゴールド管理
		/// </summary>
		private GoldManager m_Gold;
		#endregion



		#region 初期化インスタンス、ロード、破棄
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inDevice"></param>
		/// <param name="inChutorial"></param>
		public GameManager(IxralinDevice inDevice, int inSlotNumber, bool inChutorial)
			: base(inDevice.Core())
		{
			m_Random = new System.Random(19830914);
			var anProfiler = new DrawProfilerString(inDevice.Graphics(), "Font/Small");
            var anDB = new IxralinDB(inDevice.Graphics());
			var anShadow = new ShadowBatch(inDevice.Core().GetContentManager(), inDevice.Graphics());
			var anForm = new GameFormManager(
				inDevice.Graphics(),
				inDevice.Mouse(),
				inDevice.Sound(),
				inDevice.Keyboard(),
				inDevice.XInput(),
				inDevice.Logger());

			// OnEvent is wrapped as the device's listener, which lets code holding the GameDevice
			// ask for a map change without a reference to this manager.
			m_Device = new GameDevice(
				inDevice,
				anDB,
				anForm,
				anProfiler,
                new Listener.GameEventListener(OnEvent),
				anShadow);

			anForm.SetLogicMode(true);

			//初期化
			m_TaskManager			= new GameTaskManager(m_Device);
			m_MapObjects			= new List<MapObject>();

			//プロファイラ表示設定
			anProfiler.SetIsDrawDisplay(anDB.GetConfig().GetThisMode().IsProfiler);

			//渡されたデータを反映させる
			m_Device.Sound().SetMainVolume(anDB.GetConfig().GetThisMode().BGMVolume);
			m_Device.Sound().SetSEVolume(anDB.GetConfig().GetThisMode().SEVolume);

			//タイム処理の作成
			m_Time					= new TimeManager(m_Device);
			//ゴールド処理の作成
			m_Gold					= new GoldManager(m_Device);
			//TaskにAdd
			m_TaskManager.AddRootChild(m_Time);
			// Time and gold are root tasks of their own. The same two instances are also handed to
			// every map AddMap creates, so all maps share one clock and one purse.
			m_TaskManager.AddRootChild(m_Gold);

		}

        void OnEvent(Listener.GameEventBase inEvent)
        {
            // Only map-change events are handled here; any other event type is ignored.
            if (inEvent is Listener.GameEventMapChange)
            {
                var anChnage = (Listener.GameEventMapChange)inEvent;
                this.MapExchange(anChnage.GetMapID());
            }
        }

		/// <summary>
		/// 現在に使用しているMapObjectを取得
		/// </summary>
		/// <returns></returns>
		public MapObject GetThisMap()
		{
			return m_ThisMap;
		}

		/// <summary>
		/// マップを作成
		/// </summary>
		/// <param name="inMapID"></param>
		/// <returns></returns>
		public MapObject AddMap(int inMapID)
		{
			// The map is added to the task tree at once but stopped straight away, so it does
			// nothing until MapExchange plays it.
			var anMap = new MapObject(m_Device, inMapID, m_TaskManager, m_Time, m_Gold);
			m_TaskManager.AddRootChild(anMap);
			anMap.Stop();
			m_MapObjects.Add(anMap);

			return anMap;
		}

		public MapObject FindMap(int inMapID)
		{
			// Linear search in creation order, so with duplicate IDs the first map added wins;
			// null when no map has the ID.
			foreach (var anMap in m_MapObjects)
			{
				if (anMap.GetMapID() == inMapID)
				{
					return anMap;
				}
			}
			return null;
		}

		/// <summary>
		/// 表示するマップを変更
		/// </summary>
		/// <param name="inMapID"></param>
		public void MapExchange(int inMapID)
		{
			MapExchange(FindMap(inMapID) );
		}

		/// <summary>
		/// 表示するマップを変更
		/// </summary>
		/// <param name="newMap"></param>
		public void MapExchange(MapObject newMap)
		{
			// Selecting the map that is already current does nothing, so forms, music and camera
			// are not reset.
			if (newMap == m_ThisMap) return;

			int anMapID = newMap.GetMapID();

			if (m_ThisMap != null)
			{
				// The outgoing map is stopped before the new one receives it through Move, and
				// only then does the new one become current.
				m_ThisMap.Stop();
				newMap.Move(m_ThisMap);
			}

			m_ThisMap = newMap;

			// All open forms are cleared before the new map's desktop form is shown, so no form
			// from the previous map stays on screen.
			m_Device.Form().ClearForms();
			Form anDesktopForm = m_ThisMap.GetDesktopForm();
			m_Device.Form().ShowDesktopForm(anDesktopForm);

			//音楽を変更
			if (m_ThisMap.GetDefaultSong() != null)
			{
				// When the map has no default song, PlayMainSound is not called and the music
				// already playing is left as is.
				m_Device.Sound().PlayMainSound(m_ThisMap.GetDefaultSong());
			}
			
			m_ThisMap.ResetCamera();
			// The camera is reset before Play, so the map starts running from its reset view.
			m_ThisMap.Play();
		}

		/// <summary>
		/// インスタンスの破棄
		/// </summary>
		public override void Dispose()
		{
		}
		#endregion

		#region アクション、描画、サウンド、キー
		/// <summary>
		/// 更新処理
		/// </summary>
		/// <param name="inMouse"></param>
		/// <param name="key"></param>
		public override void Action(TimeSpan inTime, KeyboardManager key, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSoundMr, XInputManager inJoy)
		{
			base.Action(inTime, key, inMouse, inGraphics, inSoundMr, inJoy);
			//Profiler作成部分
			m_Device.Profiler().Create();
			//一度情報を更新しないとFloatがおかしな値になるため
			m_Device.Profiler().Update(inGraphics, inTime);
			// The batch is emptied before the task tree runs, so each task must add its drawables
			// again every frame, as TreeFireState and FallObjects do.
			m_Device.Batch().Clear();
			//プロファイラの文字列の初期化
			m_Device.Profiler().ClearString();

			m_Device.Profiler().Begin("Update");

			m_TaskManager.Action(inTime, m_Device);

			m_Device.Profiler().End();
		}

		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="key"></param>
		/// <param name="inMouse"></param>
		public override void Draw(TimeSpan inTime, KeyboardManager key, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSoundMr, XInputManager inXInput)
		{
			m_Device.Profiler().Begin("Draw");
			inGraphics.DrawUpdate();
			// The batch gets the frame time scaled by the task manager's time scale, so drawn
			// animation follows the same time scale as the tasks.
			m_Device.Batch().Action(inGraphics, TimeSpanHelper.Scale(inTime, m_TaskManager.GetTimeScale() ));

			m_Device.Profiler().End();
		}
		#endregion
	}
}
