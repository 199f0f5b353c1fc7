using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib;

namespace Callabex.Game.Map
{
	/// <summary>
	/// 物体に速度と新しい物体が持ちそうなものを集めたのがMaterialObject
	/// </summary>
	public abstract class MaterialBase : GameTaskObject, IMaterialBase
	{
		/// <summary>
		/// 球を取得（スケール、傾き、トランスが反映されています）
		/// </summary>
		/// <returns></returns>
		public abstract BoundingSphere GetTransformedSphere();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MaterialBase(GameDevice inInit, int inPriority)
			: base(inInit, inPriority)
		{
		}

		/// <summary>
		/// 火事
		/// </summary>
		public virtual void OnFire() { }

		/// <summary>
		/// 竜巻
		/// </summary>
		public virtual void OnTornade() { }

		/// <summary>
		/// 水害
		/// </summary>
		public virtual void OnWater() { }

		/// <summary>
		/// 乗っています通知
		/// </summary>
		public virtual void OnOver(IMaterialBase inMaterial) { }

		public virtual bool OverGround() { return false; }

		public virtual Triangles GetPickingTriangles() { return null; }

		/// <summary>
		/// 移動
		/// </summary>
		public abstract void SetTrans(Vector3 inTrans);
		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public abstract Vector3 GetTrans();

		/// <summary>
		/// 破棄
		/// </summary>
		public override void Dispose()
		{
			// Only defers to the base; subclasses that override Dispose should still call this.
			base.Dispose();
		}
	}
}
