using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Maths;
using Callabex.Lib.Shadow;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Build;

namespace Callabex.Game.Map.Weather
{
	/// <summary>
	/// 雲
	/// </summary>
	public abstract class WetherBase : IKRadianOnGround
	{
		#region 定数、定義
		/// <summary>
		/// 雲のスケール
		/// </summary>
		static readonly Vector3 CLOUD_SCALE = new Vector3(3.0f, 3.0f, 3.0f);

		/// <summary>
		/// 当たり判定の半径
		/// </summary>
		const float HIT_RADIUS = 3.0f;

		#endregion

		#region 変数

		/// <summary>
		/// 地面のヒッター
		/// </summary>
		private GroundHitter m_Hitter;

		/// <summary>
		/// 雨が降る間隔
		/// </summary>
		private TimeOverChecker m_Checker;
		#endregion

		#region 初期化、取得、設定、破棄
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WetherBase(GameDevice inInit, GroundHitter inHitter)
			: base(inInit, (int)GamePriority.WEATHER_DRAW, new Vector3(100.0f, 100.0f, 100.0f), inHitter)
		{
			// Starts at priority 42 and at position (100,100,100) until a later SetTrans moves it.
			m_Hitter = inHitter;
		}


		/// <summary>
		/// それぞれの天気を取得
		/// </summary>
		/// <returns></returns>
		public abstract WetherEnum GetWetherEnum();


		/// <summary>
		/// リセット処理
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// 同期
		/// </summary>
		protected override void UpdateWorld() { }

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public override BoundingSphere GetTransformedSphere()
		{
			// The hit sphere sits where the cloud position meets the ground, not at the cloud
			// itself, with radius 3.
			MyPickingResult anResult = m_Hitter.GroundHit(true, true, GetTrans());
			// A failed ground hit gives null and throws here.
			return new BoundingSphere(anResult.GetHitTrans(), HIT_RADIUS);
		}

		public void SetLifeTime(TimeSpan inLife)
		{
			// Without a call to this the weather never expires on its own.
			m_Checker = new TimeOverChecker(inLife);
		}
		#endregion

		#region プレイヤー系のアクション

		/// <summary>
		/// プレイヤーが動いた場合に呼ばれる処理
		/// </summary>
		/// <param name="inTime">時間</param>
		/// <param name="inSoldier">プレイヤー</param>
		/// <param name="inSoldierManager">プレイヤー管理</param>
		/// <param name="inBuild">ビルド</param>
		/// <returns>処理を続行できない場合は、アイテムが入っていてメニューへ、inPlayerが入っていてメソッド終了</returns>
		public virtual ItemObjectBase PlayerTask(TimeSpan inTime, SoldierObject inSoldier, SoldierManager inSoldierManager, BuildManager inBuild)
		{
			return null;
		}
		#endregion

		#region アクション
		/// <summary>
		/// 更新処理
		/// </summary>
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{

			if (m_Checker!=null)
			{
				if (m_Checker.Action(inTime))
				{
					// The weather disposes itself once its lifetime has passed; subclasses still
					// run their own update after this call.
					Dispose();
				}
			}
		}
		#endregion
	}
}
