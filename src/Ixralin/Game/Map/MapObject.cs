/*
 * Builds and runs one playable map from its database entry. The constructor first creates the
 * shared gravity creator, ground hitter and weather event manager, then hands them to the managers
 * and tasks that need them and registers everything as child tasks. It fills planets, backgrounds,
 * soldiers and shops from the map record found by ID. The global logic flag picks which desktop
 * form and which movement task are added. Each frame Action scales the task manager's time by the
 * time manager's scale, dropping it to zero while a windowed form is shown, and queues the sky box
 * for drawing.
 */
using System;
using Ixralin.Lib.Asset.Map;
using Ixralin.Game.Forms;
using Ixralin.Game.Forms.Admin;
using Ixralin.Game.Forms.Menu;
using Ixralin.Game.Map.Camera;
using Ixralin.Game.Map.Events;
using Ixralin.Game.Map.Forms.Logic;
using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Item;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Shop;
using Ixralin.Game.Map.Shop.Forms;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Task;
using Ixralin.Game.Map.Time;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Weather;
using Ixralin.Game.Map.WeatherEvents;
using Ixralin.Game.Object;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Objects;
using Ixralin.Lib.Shadow.Objects.Tornade;
using Ixralin.Lib.Shadow.Objects.Water;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Command;
using Ralbetro.Xna.Framework.Command;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Flare;
using Ralbetro.Xna.Graphics.ModelCreator;
using Ixralin.Game.Map.Genki;
using Ixralin.Game.Army;
using Ixralin.Game.Map.Weather.Blizzard;
using Ixralin.Lib.ParticleLib;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Framework.Command.Particle;
using Ixralin.Game.Map.Tornade;
using Ralbetro.Xna.Particle;
using Ralbetro.Xna.Framework;

namespace Ixralin.Game.Map
{
    public class MapObject:GameTaskObject
    {
		private PlanetManager m_Planet;
		private ItemManager m_Item;
		private DrawSkyBox m_SkyBox;
		private GroundHitter m_Hitter;
		private CameraManager m_Camera;
		private TimeManager m_TimeManager;
		private GroundManager m_Groud;
		private GoldManager m_GenkiManager;
		private ShopManager m_ShopManager;
		private Int32 m_MapID;
		private GravityCreator m_Gravity;
		private SoldierManager m_Soldier;
		private WetherManager m_Weather;
		private Ixralin.Game.ActionListener m_Listener;
		private TreeManager m_Tree;
		private GameTaskManager m_Task;
		private Compas m_Compas;
		private EventManager m_Event;
		private const string SKIN = "Skin/";

		public MapObject(GameDevice inDevice, Int32 inMapID, Ixralin.Game.ActionListener inListener, GameTaskManager inTask) : base(inDevice, (int)GamePriority.MAP_OBJECT)
		{
			this.m_MapID = inMapID;
			this.m_Listener = inListener;
			this.m_Task = inTask;
			// Forms left from a previous screen are cleared before this map shows its own desktop
			// form.
			inDevice.Form().ClearForms();
		
			// One weather event manager is shared by the ground manager, the weather manager and
			// WeatherActionTask, so they all work on the same instance.
			WeatherEventManager wethers = new WeatherEventManager();
			this.m_Gravity = new GravityCreator();
			this.m_Planet = new PlanetManager(inDevice, this.m_Gravity);
			this.m_Groud = new GroundManager(inDevice, wethers, this.m_Gravity);
			// GroundHitter takes both the ground and planet managers, so it is built after them
			// and before every manager and task that takes it.
			this.m_Hitter = new GroundHitter(this.m_Gravity, this.m_Groud, this.m_Planet);
			this.m_Tree = new TreeManager(inDevice, this.m_Hitter);
			this.m_TimeManager = new TimeManager(inDevice);
			this.m_GenkiManager = new GoldManager(inDevice);
			this.m_Soldier = new SoldierManager(inDevice, this.m_Hitter);
			this.m_ShopManager = new ShopManager(inDevice, this.m_Hitter);
			this.m_Weather = new WetherManager(this.m_Planet, this.m_Hitter, wethers);
			this.m_Camera = new CameraManager(inDevice, this.m_Soldier, this.m_Planet, this.m_Gravity);
			this.m_Item = new ItemManager(inDevice, this.m_Soldier, this.m_Hitter, this.m_Weather, m_Tree, m_Camera);
			this.m_Event = new EventManager(inDevice);
			
			base.AddChildTask(this.m_Soldier);
			base.AddChildTask(this.m_Planet);
			base.AddChildTask(this.m_Groud);
			base.AddChildTask(this.m_Tree);
			base.AddChildTask(this.m_ShopManager);
			base.AddChildTask(this.m_GenkiManager);
			base.AddChildTask(this.m_TimeManager);
			base.AddChildTask(this.m_Item);
			base.AddChildTask(this.m_Weather);
			base.AddChildTask(this.m_Event);
			base.AddChildTask(this.m_Camera);
			// The map record is looked up by the ID passed in. Its planets are added with the
			// shared hitter, and every soldier entry is added with the PLAYER character.
			MapObjectXML map= inDevice.DB().FindMap(this.m_MapID);
			foreach (PlanetInMapXML planet in map.Planets)
			{
				this.m_Planet.Add(planet, this.m_Hitter);
			}
			foreach (BackGroundInMapXML back in map.Backs)
			{
				this.m_Groud.Add(back);
			}
			foreach (ItemInMapXML item in map.Items)
			{
			}
			foreach (SoldierInMapXML soldier in map.Soldiers)
			{
				this.m_Soldier.AddSoldier(Ixralin.Game.Map.Soldier.SoldierCharacter.PLAYER, soldier.GetTrans(), soldier.SoldierID);
			}
			foreach (ShopInMapXML shop in map.Shops)
			{
				this.m_ShopManager.Add(shop);
			}
			// All six faces use the same texture with a texture scale of 5, and the finished box
			// is scaled 30 times on each axis.
			string skyTex = "Sprite/Space";
			SkyBoxCreator skyBox = new SkyBoxCreator();
			skyBox.UseBack(skyTex);
			skyBox.UseBottom(skyTex);
			skyBox.UseFront(skyTex);
			skyBox.UseLeft(skyTex);
			skyBox.UseRight(skyTex);
			skyBox.UseTop(skyTex);
			skyBox.SetScaleTex(5f);
			this.m_SkyBox = new DrawSkyBox(inDevice.Graphics(), skyBox.Create(inDevice.Graphics()));
			this.m_SkyBox.SetScale(new Vector3(30f, 30f, 30f));
			// The compass is kept in a field as well as registered as a child task, because the
			// module builder below also takes it.
			this.m_Compas = new Compas(inDevice, this.m_Hitter, this.m_Soldier, this.m_Planet);
			base.AddChildTask(new ContengencyWeatherTask(inDevice, this.m_Planet, this.m_Weather, this.m_Hitter));
			base.AddChildTask(new PurposeObject(inDevice, this.m_Soldier, this.m_Hitter));
			base.AddChildTask(new CalcLightDirTask(this.m_Planet, this.m_Soldier));
			base.AddChildTask(new Ixralin.Game.Time.Task.GameOverCheckTask(inDevice, this.m_TimeManager));
			base.AddChildTask(new SoldierMoveTask(this.m_Soldier, this.m_Hitter));
			base.AddChildTask(new SoldierGravityTask(this.m_Soldier, this.m_Hitter));
			base.AddChildTask(new SoldierLifeDownTask(this.m_Soldier));
			base.AddChildTask(new SoldierEatTreeTask(inDevice, this.m_Hitter, this.m_Tree, this.m_Groud, this.m_Soldier));
			base.AddChildTask(new Ixralin.Game.Army.Task.PlayerWeatherSyncTask(inDevice, this.m_Soldier, this.m_Weather));
			base.AddChildTask(new GameFormActionTask(inDevice));
			base.AddChildTask(new GameFormDrawTask(inDevice));
			base.AddChildTask(this.m_Compas);
			base.AddChildTask(new SoldierEatSoldierTask(inDevice, this.m_Hitter, this.m_Groud, this.m_Soldier));
			base.AddChildTask(new Ixralin.Game.Army.Task.AIActionTask(inDevice, this.m_Hitter, this.m_Soldier, this.m_Tree));
			base.AddChildTask(new EarnTask(inDevice, this.m_TimeManager, this.m_GenkiManager, m_Tree, m_Event));
			base.AddChildTask(new FireChekerTask(inDevice, this.m_Hitter, this.m_Event, this.m_Tree, this.m_Soldier));
			base.AddChildTask(new TreeGravityTask(this.m_Tree, this.m_Hitter));
			base.AddChildTask(new WeatherActionTask(inDevice, wethers, this.m_Soldier, this.m_Planet, this.m_Groud, this.m_Tree, this.m_Weather));
			// The form system's logic mode follows the same global flag that chooses the desktop
			// below.
			inDevice.Form().SetLogicMode(inDevice.Global().LogicFlag);
			ModuleBuilder moduleBuilder = new ModuleBuilder(inDevice, this.m_Event, this.m_Item, this.m_Hitter, this.m_Compas, this.m_Soldier);
			// Modules already in the batch are cleared first so it holds the modules built for
			// this map.
			inDevice.Batch().ClearModules();
			inDevice.Batch().AddModules(moduleBuilder.Create());
			// With the logic flag set, the player is moved by PlayerMoveTask and the logic desktop
			// is shown. Otherwise PurposeDefineTask is added and a direct desktop is shown, with a
			// menu holding title, restart and exit entries and an admin panel holding command,
			// option and shop entries.
			if (inDevice.Global().LogicFlag)
			{
				base.AddChildTask(new PlayerMoveTask(this.m_Soldier, this.m_Hitter, this.m_Planet, this.m_Camera, inDevice));
				
				LogicDesktopForm form = new LogicDesktopForm(inDevice, moduleBuilder, this.m_Item);
				inDevice.Form().ShowDesktopForm(form);
			}
			else
			{
				base.AddChildTask(new PurposeDefineTask(this.m_Hitter, this.m_Soldier));
				
				MenuForm menuForm = new MenuForm(inDevice.Graphics(), inDevice.Form());
				menuForm.AddLineUp("タイトルへ", new GotoTitleForm(inDevice));
				menuForm.AddLineUp("はじめから", new ReloadForm(inDevice, this.m_Listener));
				menuForm.AddLineUp("ゲーム終了", new ExitForm(inDevice, this.m_Listener));
				AdminForm adminForm = new AdminForm(inDevice.Graphics(), inDevice.Form());
				adminForm.AddLineup("コマンド", new CommandForm(inDevice, inDevice.Form(), this.m_Task));
				adminForm.AddLineup("オプション", new AdminOptionForm(inDevice.Graphics()));
				// The admin shop starts with an empty item list.
				adminForm.AddLineup("Shop", new ShopForm(inDevice, this.m_Item, new System.Collections.Generic.List<ShopItem>()));
				DirectDesktopForm desktopForm = new DirectDesktopForm(inDevice, this.m_GenkiManager, this.m_Item, this.m_TimeManager, inDevice.DB(), adminForm, menuForm, inDevice.Form());
				inDevice.Form().ShowDesktopForm(desktopForm);
			}

			// Four item IDs are added to the held items at start.
			this.m_Item.AddHaveItem(1);
			this.m_Item.AddHaveItem(2);
			this.m_Item.AddHaveItem(7);
			this.m_Item.AddHaveItem(9);
			// The camera is reset after soldiers and planets exist, and its view is passed to
			// graphics so graphics starts with the reset view.
			this.m_Camera.Reset();
			inDevice.Graphics().SetCameraView(this.m_Camera.GetCameraView());
		}

		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			// For example, with a time scale of 2 the tasks run at 2 while no windowed form is
			// open and at 0 while one is shown.
			Single mulTime = 1f;
			if (inLap.Form().IsShowWindowed())
			{
				mulTime = 0f;
			}
			else
			{
				mulTime = 1f;
			}
			this.m_Task.SetTimeScale(this.m_TimeManager.GetTimeScale() * mulTime);
			inLap.Batch().Add(this.m_SkyBox);
		}
    }
}
