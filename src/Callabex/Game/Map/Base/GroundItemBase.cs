/*
 * Base for objects that sit on a planet's ground. It keeps the GroundHitter, which is given at
 * construction or later through SetHitter. CanCurringrDraw casts a ray from the camera eye to the
 * object and tests it against the hitter's earth sphere to tell whether the object is behind the
 * horizon. CalcResetFly asks the hitter for a position matched to the ground, using GetIsFly,
 * which subclasses may override.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map.Base
{
	/// <summary>
	/// 地面のアイテムベースI
	/// </summary>
	public abstract class GroundItemBase : MaterialBase
	{
		protected GroundHitter m_Creator;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inCretor"></param>
		/// <param name="inDevice"></param>
		/// <param name="inPriority"></param>
		public GroundItemBase(GroundHitter inCretor, GameDevice inDevice, int inPriority)
			: base(inDevice, inPriority)
		{
			m_Creator = inCretor;
		}

		/// <summary>
		/// 同期
		/// </summary>
		protected abstract void UpdateWorld();

		/// <summary>
		/// 地面を後で与える
		/// </summary>
		/// <param name="inHitter"></param>
		public void SetHitter(GroundHitter inHitter)
		{
			m_Creator = inHitter;
		}

		/// <summary>
		/// 地面を取得できます
		/// </summary>
		/// <returns></returns>
		public GroundHitter GetHitter()
		{
			return m_Creator;
		}

		/// <summary>
		/// 高さが同じ場合にこれを呼べば、地平線の先になのかをチェックします。
		/// </summary>
		/// <returns></returns>
		public bool CanCurringrDraw()
		{
			BoundingSphere anEarthSphere = GetHitter().GetEarthSphere();

			Vector3 anEye = Graphics().GetCameraView().GetEye();
			Vector3 anTrans = GetTrans();
			// When the eye sits exactly on the object, the direction would be a zero vector, which
			// cannot be normalized, so the object counts as visible.
			if (anEye == anTrans)
			{
				return true;
			}

			Ray anRay = new Ray(anEye, Vector3.Normalize(anTrans - anEye)  );

			float? anIntersects = anEarthSphere.Intersects(anRay);
			if (!anIntersects.HasValue)
			{
				return true;
			}

			// The ray direction is unit length, so the hit point lies exactly the intersection
			// distance from the eye.
			Vector3 anHitPos = anEye + Vector3.Normalize(anTrans - anEye) * anIntersects.Value;

			// The object is drawn only if the sphere is hit no nearer than the object. With the
			// object 10 away, a hit at 6 hides it, while a hit at 12 keeps it visible.
			return (Vector3.Distance(anEye, anHitPos) >= Vector3.Distance(anEye, anTrans));
		}

		/// <summary>
		/// ビームやワープのときは飛ぶのか
		/// </summary>
		/// <returns></returns>
		public virtual bool GetIsFly()
		{
			return true;
		}

		/// <summary>
		/// この物体を地面に合わせて移動
		/// </summary>
		public Vector3 CalcResetFly()
		{
			return m_Creator.CalcResetFly(GetTrans(), 20.0f, GetIsFly());
		}
	}
}
