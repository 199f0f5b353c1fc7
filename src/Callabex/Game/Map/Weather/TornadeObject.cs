/*
 * Draws a spinning tornado standing on the planet surface and, when held by the player, pulls
 * things into it as items. Action finds the ground point below, stretches the model from there up
 * to the object and turns it further each frame. It swaps between an ocean model and a ground
 * model by surface type, then reports a TORNADE weather event. PlayerTask runs at most once per
 * one-second tick. It takes the first other soldier touched, else the first building, else rain
 * over the ocean or a stone on land. The result becomes a visual on the holding soldier, and
 * PlayerTask returns the matching item from that soldier's ItemManager.
 */
using System;

using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Build;
using Callabex.Game.Map.WeatherEvents;
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Callabex.Game.Map.Planet;
using Callabex.Lib.Shadow.Objects;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Maths;

namespace Callabex.Game.Map.Weather {
	/// <summary>
	/// 竜巻
	/// </summary>
	public class TornadeObject : WetherBase {
		private const string TORNADE_GROUND = "StaticModel/Weather/TornadeGround";
		private const string TORNADE_OCEAN = "StaticModel/Weather/TornadeOcean";
		/// <summary>
		/// Rotation added per millisecond of inTime in CalcTimeSpan.
		/// </summary>
		private const float ROT_ADD = 0.005f;


    /// <summary>
    /// Item IDs passed to ItemManager.AddObject when nothing was hit: RAIN_OBJECT over the ocean,
    /// STONE_OBJECT on land.
    /// </summary>
    private const int RAIN_OBJECT = 1;
    private const int STONE_OBJECT = 10;

		private DrawStaticModel m_TornadeGround;
		private DrawStaticModel m_TornadeOcean;
		private GroundHitter m_Hitter;
		private IKRadianMatrix m_SphereMatrix;
		private DrawStaticModel m_ThisModel;
		/// <summary>
		/// Written by Action from the surface under the tornado and read by PlayerTask to choose
		/// rain or stone, so PlayerTask acts on the surface seen in the last Action.
		/// </summary>
		private bool m_IsOcean;
		private PlanetManager m_Planet;
		private WeatherEventManager m_Weather;
		private TimeIntervalChecker m_Checker;
		/// <summary>
		/// Vertex buffer supplied by the caller, wrapped in a new DrawConsraineBillboard for each
		/// rain pickup.
		/// </summary>
		private DrawVertexBuffer3D m_RainVertex;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inPlanet">惑星</param>
		/// <param name="inHitter">Hitter</param>
		/// <param name="inWeather">ウェザー</param>
		public TornadeObject(PlanetManager inPlanet, GroundHitter inHitter, WeatherEventManager inWeather, DrawVertexBuffer3D inRainVertex)
			: base(inPlanet.Device(), inHitter) {
			m_Hitter = inHitter;
			m_Weather = inWeather;
			m_TornadeGround = new DrawStaticModel(inPlanet.Device().Graphics(), TORNADE_GROUND);
			m_TornadeOcean = new DrawStaticModel(inPlanet.Device().Graphics(), TORNADE_OCEAN);
			m_SphereMatrix = new IKRadianMatrix();
			m_ThisModel = m_TornadeGround;
      m_RainVertex = inRainVertex;
			m_IsOcean = false;
			m_Planet = inPlanet;
      m_Checker = new TimeIntervalChecker(new TimeSpan(0, 0, 1));
		}

    /// <summary>
    /// 位置を設定します
    /// </summary>
    /// <param name="inTrans">移動</param>
    public override void SetTrans(Vector3 inTrans) {
      base.SetTrans(inTrans);
    }
	
		/// <summary>
		/// Returns the first soldier from the manager whose sphere intersects the tornado's,
		/// skipping the soldier holding the tornado, or null when none does.
		/// </summary>
		private SoldierObject FindHitSoldier(SoldierObject inSoldierHaveTornade, SoldierManager inManager) {
			BoundingSphere sphere = GetTransformedSphere();
			foreach (SoldierObject soldier in inManager.Gets(true)) {
				if (inSoldierHaveTornade == soldier) {
					continue;
				}
				if (soldier.GetTransformedSphere().Intersects(sphere)) {
					return soldier;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first building whose sphere intersects the tornado's, or null when none
		/// does.
		/// </summary>
		private BuildObjectBase FindHitBuild(SoldierObject inSoldierHaveTornade, BuildManager inManager) {
			BoundingSphere sphere = GetTransformedSphere();
			foreach (BuildObjectBase build in inManager.Gets()) {
				if (build.GetTransformedSphere().Intersects(sphere)) {
					return build;
				}
			}
			return null;
		}

		private ItemObjectBase SoldierAction(TimeSpan inTime, SoldierObject inSoldier, SoldierManager inSoldierManager) {

			SoldierObject soldier = FindHitSoldier(inSoldier, inSoldierManager);
			if (soldier != null) {
				IModel3D model = soldier.GetModel();
				// The soldier's model goes to the holder's absorbing visual at the soldier's
				// position with no Y rotation. The soldier is then disposed, and an ItemAnimal
				// under its soldier ID is stacked.
				inSoldier.AddAbsorbing(model, soldier.GetTrans(), 0);
				soldier.Dispose();
				return inSoldier.Item().AddHumanItem (soldier.GetSoldierID());
			}
			return null;
		}

		private ItemObjectBase BuildAction(TimeSpan inTime, SoldierObject inSoldier, BuildManager inBuildManager) {
			BuildObjectBase build = FindHitBuild(inSoldier, inBuildManager);
			if (build != null) {
				IModel3D model = build.GetModel();
				// Unlike a soldier, the building keeps its Y rotation for the absorbed model; the
				// build item is keyed by the building ID.
				inSoldier.AddAbsorbing(model, build.GetTrans(), build.GetYRotation());
				build.Dispose();
				return inSoldier.Item().AddBuildtem(build.GetBuildID());
			}
			return null;

		}

		/// <summary>
		/// プレイヤー用の竜巻のアクション処理です。
		/// </summary>
		/// <param name="inTime">現在時刻</param>
		/// <param name="inSoldier">プレイヤー兵士</param>
		/// <param name="inSoldierManager">兵士マネージャー</param>
		/// <param name="inBuildManager">ビルドマネージャー</param>
		/// <returns>発射物</returns>
		public override ItemObjectBase PlayerTask(TimeSpan inTime, SoldierObject inSoldier, SoldierManager inSoldierManager, BuildManager inBuildManager) {
			// Between checker ticks the method returns null at once, so at most one thing is
			// absorbed per tick of the one-second interval.
			if (!m_Checker.Action(inTime)) {
				return null;
			}
			// Priority order: a soldier hit wins over a building, and only when neither is hit
			// does the surface below give rain or stone.
			ItemObjectBase item = SoldierAction(inTime, inSoldier, inSoldierManager);
			if (item != null) {
				return item;
			}
			item = BuildAction(inTime, inSoldier, inBuildManager);
			if (item != null) {
				return item;
			}

			// The absorbed rain or stone is placed at the ground point straight below the tornado.
			MyPickingResult groundPos = m_Hitter.GroundHit(true, true, GetTrans());
			if (m_IsOcean) {
				IDraw3D model = new DrawConsraineBillboard(m_RainVertex);
				inSoldier.AddAbsorbing(model, groundPos.GetHitTrans(), 0);
				return inSoldier.Item().AddObject (RAIN_OBJECT);
			} else {
				//雨以外だったら
				IModel3D model = new DrawShadowStatic(Graphics(), "StaticModel/Object/Stone2");
				inSoldier.AddAbsorbing(model, groundPos.GetHitTrans(), 0);
				return inSoldier.Item().AddObject (STONE_OBJECT);
			}
		}

    /// <summary>
    /// リセットします
    /// </summary>
    public override void Reset() {

    }

		/// <summary>
		/// The Y scale is the ground distance divided by the ground model's bounding diameter, e.g.
		/// radius 2 and height 40 give 10. The same scale is used when the ocean model is drawn,
		/// and X and Z stay at 0.5.
		/// </summary>
		private Vector3 CalcSize() {
			BoundingSphere sphere = m_TornadeGround.GetOriginBoundingSphere();
			float height = CalcHeight();
			float size = height / (2.0f * sphere.Radius);
			return new Vector3(0.5f, size, 0.5f);
		}

		/// <summary>
		/// オーシャンですか
		/// </summary>
		/// <returns></returns>
		public bool IsOcean() {
			return m_IsOcean;
		}

		private float CalcHeight() {
			MyPickingResult groundPos = m_Hitter.GroundHit(true, true, GetTrans());
			return Vector3.Distance(groundPos.GetHitTrans(), GetTrans());
		}

		/// <summary>
		/// Adds inTime.TotalMilliseconds * 0.005 to the current Y rotation, so an inTime of 16 ms
		/// turns it 0.08 further.
		/// </summary>
		private float CalcTimeSpan(TimeSpan inTime) {
			return m_SphereMatrix.yRotation + (float)inTime.TotalMilliseconds * ROT_ADD;
		}

		/// <summary>
		/// EnumWeather
		/// </summary>
		/// <returns></returns>
		public override WetherEnum GetWetherEnum() {
			return WetherEnum.TORNADE;
		}

		/// <summary>
		/// 自分のActionです
		/// </summary>
		/// <param name="inTime">現在時刻</param>
		/// <param name="inLap">画面</param>
		public override void Action(TimeSpan inTime, GameDevice inLap) {
			base.Action(inTime, inLap);

			
			// With no ground hit, the method returns before drawing and before adding an event, so
			// the tornado neither shows nor affects anything that frame.
			MyPickingResult hitTrans = m_Hitter.GroundHit(true, true, GetTrans());
			if (hitTrans == null) {
				return;
			}

			m_SphereMatrix.SetTrans(hitTrans.GetHitTrans());
			m_SphereMatrix.SetScale(CalcSize());
			m_SphereMatrix.SetYRotation(CalcTimeSpan(inTime));

			// Built from the ground point, the height-based scale and the rotation set just above,
			// oriented using GetNormal().
			Matrix mat = m_SphereMatrix.Create(GetNormal());

			// The surface type decides both which model is drawn and the m_IsOcean value that the
			// next PlayerTask reads.
			if (!hitTrans.GetObject().OverGround()) {
				//海エリアだったら
				m_IsOcean = true;
				m_ThisModel = m_TornadeOcean;
				m_TornadeOcean.SetWorldMatrix(mat);
				inLap.Batch().Add(m_TornadeOcean);
			} else {
				//陸地だったら
				m_IsOcean = false;
				m_ThisModel = m_TornadeGround;
				m_TornadeGround.SetWorldMatrix(mat);
				inLap.Batch().Add(m_TornadeGround);
			}

			// Reported after drawing, with this object as the source so that WeatherActionTask
			// skips it.
			m_Weather.AddEvent(new WeatherEventObject(
			  GetTransformedSphere(),
			  this,
			  WetherEnum.TORNADE
			  ));

		}
	}
}
