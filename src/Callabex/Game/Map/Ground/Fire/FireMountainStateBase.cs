using System;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Ground.Fire
{
	/// <summary>
	/// 火を伴った山の状態
	/// </summary>
	public abstract class FireMountainStateBase
	{
		/// <summary>
		/// 処理
		/// </summary>
		public abstract void Action(TimeSpan inTime);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FireMountainStateBase()
		{
		}

		/// <summary>
		/// 火事
		/// </summary>
		public virtual void OnFire()
		{
		}
	}
}
