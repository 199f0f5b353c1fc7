/*
 * Weather that drops objects from a cloud. The constructor fills a pool with ten FallObjects built
 * by the subclass's CreateModel. Every 100 ms one drop is taken from the pool and placed at the
 * next of five offsets around the cloud. Every frame each active drop moves along the local
 * gravity direction and is queued for drawing. Drops that FinderRain matches are then returned to
 * the pool. Last, a weather event for the cloud's ground sphere is posted. Reset clears the timer
 * and the pool.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Designe;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Maths;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map;
using Callabex.Game.Map.WeatherEvents;

namespace Callabex.Game.Map.Weather.Falls
{
	/// <summary>
	/// 降り注ぐもの
	/// </summary>
	public abstract class FallObjects : WetherBase
	{
		/// <summary>
		/// Fall speed per millisecond along the gravity direction. A 16 ms frame moves a drop 16 ×
		/// 0.1 = 1.6 times that direction.
		/// </summary>
		private float FALL_SCALE = 0.1f;

		private static readonly TimeSpan INTERVAL = new TimeSpan(0, 0, 0, 0, 100);

		/// <summary>
		/// Offsets in the cloud's local frame: the centre and three units out along ±X and ±Z.
		/// </summary>
		private static readonly Vector3[] ADD_TRANS = 
		{
			new Vector3( 0.0f, 0.0f, 0.0f),
			new Vector3(-3.0f, 0.0f, 0.0f),
			new Vector3( 3.0f, 0.0f, 0.0f),
			new Vector3( 0.0f, 0.0f,-3.0f),
			new Vector3( 0.0f, 0.0f, 3.0f),
		};

		private const int NUM_ITEM = 10;

		#region 変数
		/// <summary>
		/// 雨管理クラス
		/// </summary>
		private ResycleCollection<FallObject> m_Rains;

		private TimeIntervalChecker m_Checker;

		private WeatherEventManager m_Weather;

		private IKRadianMatrix m_RainMatrix;

		private GroundHitter m_Hitter;

		private PlanetManager m_Planet;

		private int m_NewCount;
		#endregion

		#region 初期化、取得、設定、破棄

		/// <summary>
		/// 降らせるモデルの作成
		/// </summary>
		/// <returns></returns>
		public abstract IDraw3D CreateModel(GameDevice inDevice, DrawVertexBuffer3D inVertex);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FallObjects
		(
			PlanetManager inPlanet,
			GroundHitter inHitter,
			WeatherEventManager inWeather,
			DrawVertexBuffer3D inVertex)
			: base(inPlanet.Device(), inHitter)

		{
			m_Planet = inPlanet;
			m_Checker = new TimeIntervalChecker(INTERVAL);
			m_Hitter = inHitter;

			var anDevice = inPlanet.Device();

			var anModelList = new List<FallObject>();
			//インスタンスを入れ物にいれるだけの処理。
			for (int i = 0; i < NUM_ITEM; i++)
			{
				var anModel = CreateModel(anDevice, inVertex);

				var anMat = new EzMatrix();
				anMat.SetScale(1, 1, 1);

				anModelList.Add(new FallObject(anModel, anMat));
			}

			// The pool receives all ten prebuilt drops up front, and New and Remove only move them
			// between free and active.
			m_Rains = new ResycleCollection<FallObject>(anModelList);
			m_RainMatrix = new IKRadianMatrix();
			m_Weather = inWeather;
			m_NewCount = 0;
		}

		/// <summary>
		/// リセット処理
		/// </summary>
		public override void Reset()
		{
			m_Checker.Reset();
			m_Rains.RemoveAll();
		}
		#endregion

		#region アクション
		/// <summary>
		/// 更新処理
		/// </summary>
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			// The base class disposes the cloud when a lifetime set through SetLifeTime runs out.
			base.Action(inTime, inLap);

			//一定間隔で雨粒を追加する
			if (m_Checker.Action(inTime))
			{
				m_RainMatrix.SetTrans(GetTrans());

				// The matrix places the offsets around the cloud's position, oriented by the
				// ground hitter.
				var anMatrix = m_RainMatrix.Create(m_Hitter);

				//現在のカウントから足す分を選ぶ
				Vector3 anTransLocal = ADD_TRANS[m_NewCount % ADD_TRANS.Length];
				var anTrans = Vector3.Transform(anTransLocal, anMatrix);

				//物を生成
				FallObject anObj = m_Rains.New();
				// New can give null, and then no drop is placed, though the count still advances.
				if (anObj != null)
				{
					//前回の値
					var anTemp = anObj.GetTrans();
					anObj.SetTrans(anTrans);
				}

				//現在のカウントを増やす
				m_NewCount++;
			}

			//雨粒を降らす処理Task
			foreach (FallObject anModel in m_Rains.GetItems())
			{
				var anTrans = anModel.GetTrans();
				var anGravity = m_Hitter.GetGravityDir(anTrans);

				//フレームが遅いと落ち方も遅くなるようにする
				var anGravMove = anGravity * (float)inTime.TotalMilliseconds * FALL_SCALE;
				var anMove = anTrans + anGravMove;
				anModel.SetTrans(anMove);

				inLap.Batch().Add(anModel.GetDraw3D());
			}


			//地面に当たっているものを消滅
			FinderRain anRain = new FinderRain(m_Planet);

			// Drops that have landed are removed in a separate pass after all drops have been
			// moved.
			foreach (FallObject anItem in m_Rains.FindAll(anRain.IsCompare))
			{
				m_Rains.Remove(anItem);
			}

			//イベントをぶつける処理
			m_Weather.AddEvent(new WeatherEventObject(GetTransformedSphere(), this, GetWetherEnum()));
		}

		#endregion
	}
}
