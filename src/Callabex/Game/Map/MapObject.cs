/*
 * Builds and runs one game map. The constructor creates the map managers around a shared
 * GravityCreator and GroundHitter and registers them, along with many per-frame tasks, as child
 * tasks. It fills the managers from the map's database record and lays out the desktop form with
 * its item slots. Action runs every frame: it sets the task manager's time scale to 0 while a
 * windowed form is shown, and queues the sky box for drawing. Keyboard and joystick handlers on
 * the desktop form open the start menu, and the renew slot is refilled when the player gets an
 * item.
 */
using System;
using System.Collections.Generic;

using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna.Framework.Command;
using Ralbetro.Xna.Framework.XnaForms.Controls;


using M_Map = Callabex.Game.Map;
using M_WeatherEvents = Callabex.Game.Map.WeatherEvents;
using M_Ev = Ralbetro.Xna.Framework.XnaForms.Event;
using XnaForms = Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Framework.XnaForms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics.ModelCreator;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Callabex.Game;

namespace Callabex.Game.Map{

	public class MapObject : GameTaskObject {

		private const String SKIN = "Skin/";
		/// <summary>
		/// This one texture path is used for all six sky box faces.
		/// </summary>
		private const String TEXTURE = "StaticModel/Skybox/Skybox";

		private M_Map.Planet.PlanetManager m_Planet;
		private DrawSkyBox m_SkyBox;
		/// <summary>
		/// The shared ground collision helper. It is passed to the tree, soldier, build, weather,
		/// cloud and bullet managers and to many of the child tasks.
		/// </summary>
		private GroundHitter m_Hitter;
		private M_Map.Camera.CameraManager m_Camera;
		private Callabex.Game.Time.TimeManager m_TimeManager;
		private M_Map.Ground.GroundManager m_Groud;
		private M_Map.Weather.WetherManager m_Weather;
		private M_Map.Soldier.SoldierManager m_Soldier;
		private M_Map.Tree.TreeManager m_Tree;
		private M_Map.Cloud.CloudManager m_Cloud;
		private M_Map.Build.BuildManager m_Build;
		private Callabex.Game.Gold.GoldManager m_Gold;
		private M_Map.Bullet.BulletManager m_Bullet;
		private int m_MapID;
		/// <summary>
		/// The task manager passed in from outside. Action writes its time scale each frame, and
		/// the start menu receives it.
		/// </summary>
		private GameTaskManager m_Task;
		private M_Map.Planet.Compas m_Compas;
		private M_Map.Scene.ScenePlayer m_Player;
		private XnaForms.Form m_DesktopForm;
		private ModuleBuilder m_Builder;
		/// <summary>
		/// Holds the three numbered slots followed by the renew slot; this list is what the start
		/// menu receives. The tornado slot is not in it.
		/// </summary>
		private List<M_Map.Forms.DesktopItemHaveControl> m_ItemHaves;
		/// <summary>
		/// The slot bound to the A key. OnUpdate replaces its item when the player gets one.
		/// </summary>
		private M_Map.Forms.DesktopItemHaveControl m_Renew;
		private GravityCreator m_Gravity;
		private string m_DefaultSong;

		public MapObject(GameDevice inDevice, int inMapID, GameTaskManager inTask, 
			Callabex.Game.Time.TimeManager inTime, Callabex.Game.Gold.GoldManager inGold) 
			: base(inDevice, (int)GameOrder.MODEL)
		{
			m_MapID = inMapID;
			m_Task = inTask;
			// A single weather event queue shared by the ground manager, the weather manager, the
			// weather action task and the logger list, so all of them work on the same queue.
			M_WeatherEvents.WeatherEventManager wethers = new M_WeatherEvents.WeatherEventManager();

			// Creation order matters here. GroundHitter needs the gravity creator and the ground
			// and planet managers, and the managers created after it take the hitter, so these
			// lines must stay ahead of them.
			m_Gravity = new GravityCreator();
			m_Planet = new M_Map.Planet.PlanetManager(inDevice, m_Gravity);
			m_Groud = new M_Map.Ground.GroundManager(inDevice, wethers, m_Gravity);
			m_Hitter = new GroundHitter(m_Gravity, m_Groud, m_Planet);
			m_Tree = new M_Map.Tree.TreeManager(inDevice, m_Hitter);
			m_TimeManager = inTime;
			m_Gold = inGold;
			m_Soldier = new M_Map.Soldier.SoldierManager(inDevice, m_Hitter);
			m_Build = new M_Map.Build.BuildManager(inDevice, m_Hitter);
			m_Weather = new M_Map.Weather.WetherManager(m_Planet, m_Hitter, wethers);
			m_Camera = new M_Map.Camera.CameraManager(inDevice, m_Soldier, m_Planet, m_Gravity);
			m_Cloud = new M_Map.Cloud.CloudManager(inDevice, m_Hitter, m_Planet);
			m_Bullet = new M_Map.Bullet.BulletManager(inDevice, m_Hitter);

			AddChildTask(m_Soldier);
			AddChildTask(m_Planet);
			AddChildTask(m_Groud);
			AddChildTask(m_Tree);
			AddChildTask(m_Build);
			AddChildTask(m_Weather);
			AddChildTask(m_Camera);
			AddChildTask(m_Cloud);
			AddChildTask(m_Bullet);

			// Loads the map record by ID. Its default song path is kept for GetDefaultSong, and
			// its planet, ground, soldier and shop lists fill the managers created above.
			Callabex.Lib.Asset.Map.MapObjectXML map = inDevice.DB().FindMap(m_MapID);
			m_DefaultSong = map.m_DefaultSongPath;

			foreach(Callabex.Lib.Asset.Map.PlanetInMapXML planet in map.Planets){
				m_Planet.AddObject(planet, m_Hitter);
			}
			foreach(Callabex.Lib.Asset.Map.GroundInMapXML back in map.Backs){
				m_Groud.AddObject(back);
			}
			foreach(Callabex.Lib.Asset.Map.ItemInMapXML item in map.Items){
			}
			foreach(Callabex.Lib.Asset.Map.SoldierInMapXML soldier in map.Soldiers){
				m_Soldier.AddObject(soldier.GetTrans(), soldier.SoldierID, true);
			}
			foreach(Callabex.Lib.Asset.Map.BuildInMapXML shop in map.Shops){
				m_Build.AddObject(shop);
			}

			// All six faces use the same texture with a texture scale of 5. The finished box is
			// drawn scaled by 30 on each axis.
			SkyBoxCreator skyBox = new SkyBoxCreator();
			skyBox.UseBack(TEXTURE);
			skyBox.UseBottom(TEXTURE);
			skyBox.UseFront(TEXTURE);
			skyBox.UseLeft(TEXTURE);
			skyBox.UseRight(TEXTURE);
			skyBox.UseTop(TEXTURE);
			skyBox.SetScaleTex(5);
			m_SkyBox = new DrawSkyBox(inDevice.Graphics(), skyBox.Create(inDevice.Graphics()));
			m_SkyBox.SetScale(new Vector3(30, 30, 30));

			m_Compas = new M_Map.Planet.Compas(inDevice, m_Hitter, m_Soldier, m_Planet);

			// Clears the batch's modules, then adds the ones the builder creates from this map's
			// hitter, compass and soldiers.
			m_Builder = new ModuleBuilder(inDevice, m_Hitter, m_Compas, m_Soldier);
			inDevice.Batch().ClearModules();
			inDevice.Batch().AddModules(m_Builder.Create());
			AddChildTask(new Task.PlayerMoveTask(m_Soldier, m_Hitter, m_Planet, m_Camera, inDevice));
			AddChildTask(new Task.PurposeDefineTask(m_Hitter, m_Soldier));
			// One launcher control serves two roles: it is wrapped in the SceneDevice used by the
			// scene player, and it is also added to the desktop form below.
			Callabex.Game.Forms.Scene.SceneGroup launcher = new Callabex.Game.Forms.Scene.SceneGroup(Device());
			m_Player = new Callabex.Game.Map.Scene.ScenePlayer(
				new Callabex.Game.Map.Scene.SceneDevice(inDevice, launcher));
			// This single ItemUseDevice is given to all five item slots, so any item used from any
			// slot reaches this map's managers.
			Item.ItemUseDevice itemUseDevice = new Item.ItemUseDevice(m_Soldier, m_Tree, m_Weather, m_Camera, m_Hitter, m_Build);
			m_DesktopForm = new XnaForms.Form(inDevice.Graphics());
			// Slot layout: slots 1 to 3 sit in a row at y 20 with x 0, 30 and 60, the renew slot
			// is at (0, 60) and the tornado slot is at (0, 100).
			Vector2 slot1Pos = new Vector2(0, 20);
			Vector2 slot2Pos = new Vector2(30, 20);
			Vector2 slot3Pos = new Vector2(60, 20);
			Vector2 renewPos = new Vector2(0, 60);
			Vector2 tornadePos = new Vector2(0, 100);

			m_ItemHaves = new List<M_Map.Forms.DesktopItemHaveControl>();
			// Slots 1 to 3 are bound to keys 1, 2 and 3, have their desktop view turned off, and
			// are added to m_ItemHaves in that order.
			M_Map.Forms.DesktopItemHaveControl slot1 = new M_Map.Forms.DesktopItemHaveControl(Device(), 
				itemUseDevice, Keys.D1);
			slot1.SetPos(slot1Pos);
			slot1.SetIsViewDesktop(false);
			m_DesktopForm.AddControl(slot1);
			m_ItemHaves.Add(slot1);

			M_Map.Forms.DesktopItemHaveControl slot2 = new M_Map.Forms.DesktopItemHaveControl(Device(), 
				itemUseDevice, Keys.D2);
			slot2.SetPos(slot2Pos);
			slot2.SetIsViewDesktop(false);
			m_DesktopForm.AddControl(slot2);
			m_ItemHaves.Add(slot2);
			
			M_Map.Forms.DesktopItemHaveControl slot3 = new M_Map.Forms.DesktopItemHaveControl(Device(), 
				itemUseDevice, Keys.D3);
			slot3.SetPos(slot3Pos);
			slot3.SetIsViewDesktop(false);
			m_DesktopForm.AddControl(slot3);
			m_ItemHaves.Add(slot3);
			
			// The renew slot, bound to the A key, has its desktop view on. It is filled through
			// OnUpdate, which is subscribed here to the player's TornadeGetItem event list.
			m_Renew = new M_Map.Forms.DesktopItemHaveControl(Device(), itemUseDevice, Keys.A);
			m_Renew.SetPos(renewPos);
			m_Renew.SetIsViewDesktop(true);
			m_Soldier.GetPlayer().Item().GetTornadeGetItem().Add(OnUpdate);
			m_DesktopForm.AddControl(m_Renew);
			m_ItemHaves.Add(m_Renew);
			
			M_Map.Forms.DesktopItemHaveControl tornadeSlot = new M_Map.Forms.DesktopItemHaveControl(Device(), 
				itemUseDevice, Keys.Z);
			// The tornado slot, bound to the Z key, starts with a tornado item built from database
			// item 5. Because it is never added to m_ItemHaves, the start menu does not receive
			// it.
			tornadeSlot.SetItem(new M_Map.Item.Effect.ItemTornade(inDevice, inDevice.DB().FindItem(5)));
			tornadeSlot.SetPos(tornadePos);
			
			m_DesktopForm.AddControl(tornadeSlot);

			{
				// Both input handlers hang on the desktop form itself, so the start menu can be
				// opened from the keyboard or the joystick while that form receives input.
				m_DesktopForm.GetJoyscickEvents().Add(OnLogicMenuJoy);
				m_DesktopForm.GetKeyboardEvents().Add(OnLogicMenuKeyboard);
				m_DesktopForm.AddControl(launcher);
			}

			// The objects that the logger output task is given to report on, in this list order.
			List<object> loggers = new List<object>();
			loggers.Add(Profiler());
			loggers.Add(inTask);
			loggers.Add(m_Planet);
			loggers.Add(wethers);
			loggers.Add(m_Weather);
			loggers.Add(m_Soldier);
			loggers.Add(m_Tree);
			loggers.Add(m_Cloud);
			loggers.Add(inDevice.Form());

			M_Map.Soldier.AI.AIDevice aiDevice = new M_Map.Soldier.AI.AIDevice(m_Hitter, m_Soldier, m_Tree, m_Weather);

			{//Tasks
				AddChildTask(new M_Map.Task.BulletSoldierHitTask(inDevice, m_Bullet, m_Soldier));
				AddChildTask(new M_Map.Weather.CloudCreateTask(inDevice, m_Cloud));
				AddChildTask(new M_Map.Task.DeathTask(inDevice, m_Camera, m_Soldier));
				AddChildTask(new M_Map.Task.BulletMakeTask(inDevice, m_Tree, m_Soldier, m_Bullet));
				AddChildTask(new M_Map.Task.BulletMoveTask(inDevice, m_Bullet));
				AddChildTask(new M_Map.Soldier.PurposeObject(inDevice, m_Soldier, m_Hitter));
				AddChildTask(new M_Map.Task.CalcLightDirTask(m_Planet, m_Soldier));
				AddChildTask(new Callabex.Game.Time.Task.GameOverCheckTask(inDevice, m_TimeManager));
				AddChildTask(new M_Map.Task.SoldierMoveTask(m_Soldier, m_Hitter));
				// Gravity is applied through one generic task per object kind: soldiers, trees and
				// buildings, each paired with its own manager.
				AddChildTask(new M_Map.Task.GravityTaskBase<Callabex.Game.Map.Soldier.SoldierObject>(m_Soldier, m_Hitter));
				AddChildTask(new M_Map.Task.GravityTaskBase<Tree.TreeObject>(m_Tree, m_Hitter));
				AddChildTask(new M_Map.Task.GravityTaskBase<Build.BuildObjectBase>(m_Build, m_Hitter));
				AddChildTask(new M_Map.Task.SoldierEatTreeTask(inDevice, m_Hitter, m_Tree, m_Groud, m_Soldier));
				AddChildTask(new Callabex.Game.Soldier.Task.PlayerWeatherSyncTask(inDevice, m_Soldier, m_Build));
				AddChildTask(new M_Map.Task.GameFormActionTask(inDevice));
				AddChildTask(new M_Map.Task.GameFormDrawTask(inDevice));
				AddChildTask(m_Compas);
				AddChildTask(new M_Map.Task.SoldierEatSoldierTask(inDevice, m_Hitter, m_Groud, m_Soldier));
				AddChildTask(new Callabex.Game.Soldier.Task.AIActionTask(inDevice, aiDevice));
				AddChildTask(new M_Map.Task.EarnTask(inDevice, m_TimeManager, m_Gold, m_Tree));
				AddChildTask(new M_Map.Task.FireChekerTask(inDevice, m_Hitter, m_Tree, m_Soldier, m_Player));
				AddChildTask(new M_Map.Task.WeatherActionTask(inDevice, wethers, m_Soldier, m_Tree, m_Cloud));
				AddChildTask(new M_Map.Task.ShopSoldierHitTask(m_Soldier, m_Gold, m_Build));
				AddChildTask(new M_Map.Task.EventActionTask(inDevice));
				AddChildTask(new M_Map.Task.PowerRegeneTask(inDevice, m_Soldier));
				AddChildTask(new M_Map.Task.CloudMoveTask(inDevice, m_Cloud, m_Hitter, m_Planet));
				AddChildTask(new M_Map.Task.CloudStateActionTask(inDevice, m_Cloud, m_Weather));
				AddChildTask(new M_Map.Task.ScenePlayerActionTask(inDevice, m_Player));
				AddChildTask(new M_Map.Weather.UFOCreateTask(inDevice, m_Soldier, m_Hitter, inTime));
				AddChildTask(new M_Map.Task.LoggerOutputTask(inDevice, loggers));
				AddChildTask(new M_Map.Task.CheckEatTreeTask(inDevice, m_Tree, m_Soldier));
			}
		}

		/// <summary>
		/// Puts each newly obtained item into the renew slot. An item of type Entagle returns early
		/// and leaves the slot's current item in place.
		/// </summary>
		private void OnUpdate(M_Map.Item.ItemObjectBase inItem) {
			if (inItem.GetItemType() == Callabex.Lib.Asset.Item.ItemType.Entagle) {
				return;
			}
			m_Renew.SetItem(inItem);
		}

		public String GetDefaultSong() {
			return m_DefaultSong;
		}

		/// <summary>
		/// Each Space click creates a new start menu form. The form receives the item slots, the
		/// module builder, the task manager and the soldiers.
		/// </summary>
		private void OnLogicMenuKeyboard(Control inControl, M_Ev.ControlEvent inEvent) {
			if (inEvent.Keyboard().IsClick(Keys.Space)) {
				Device().Form().Show(new M_Map.Forms.Logic.StartMenuForm(m_ItemHaves, Device(), m_Builder, m_Task, m_Soldier));
				return;
			}
		}

		/// <summary>
		/// The joystick counterpart of the keyboard handler: the right trigger on pad 0 opens the
		/// same start menu.
		/// </summary>
		private void OnLogicMenuJoy(Control inControl, M_Ev.ControlEvent inEvent) {
			if (inEvent.Joy().IsClick(0, XButton.TRIGGER_RIGHT)) {
				Device().Form().Show(new M_Map.Forms.Logic.StartMenuForm(m_ItemHaves, Device(), m_Builder, m_Task, m_Soldier));
				return;
			}
		}

		public XnaForms.Form GetDesktopForm() {
			return m_DesktopForm;
		}

		public void Move(MapObject oldMap) {
			// Passes oldMap's soldier manager to this map's MoveAll, carrying its soldiers into
			// this map.
			m_Soldier.MoveAll(oldMap.m_Soldier);
		}

		/// <summary>
		/// Sets the view and projection matrices from the camera manager's current values and only
		/// then calls Reset. The matrices applied are therefore the ones from before the reset.
		/// </summary>
		public void ResetCamera() {
			Graphics().SetCameraView(m_Camera.GetCameraView());
			Graphics().SetCameraProj(m_Camera.GetCameraProj());
			m_Camera.Reset();
		}

		public int GetMapID() {
			return m_MapID;
		}

		public override void Action(TimeSpan inTime, GameDevice inLap) {
			//メニュー動的時にはフリーズさせる
			float mulTime = 1;
			// The multiplier freezes the map while a menu window is open. For example, a
			// TimeManager scale of 2 with a window shown gives 2 × 0 = 0; with no window it gives
			// 2 × 1 = 2.
			if(inLap.Form().IsShowWindowed()) {
				mulTime = 0;
			} else {
				mulTime = 1;
			}
			m_Task.SetTimeScale(m_TimeManager.GetTimeScale() * mulTime);

			// The sky box is added to the batch on every frame for it to be drawn.
			inLap.Batch().Add(m_SkyBox);
        }
	}
}
