/* Name:GravityCreator
 * Type:Class
 * 重力生成に機能を特化したクラス
 * 
 * Implement
 *  IGravity
 */


using System;
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map
{
	/// <summary>
	/// Gravity pulls every point straight toward one centre, which makes the world round.
	/// </summary>
	public class GravityCreator : IGravity
	{
		private const Single GRAVITY_SCALE = 0.019600002f;

		private Vector3 m_EarthCenter;

		public GravityCreator()
		{
			m_EarthCenter = Vector3.Zero;
		}

		/* 地球中心を取得
		 * [Return]地球中心*/
		public Vector3 GetEarthCenter()
		{
			return m_EarthCenter;
		}

		/* 地球中心を設定する
		 * [Param]地球中心*/
		public void SetEarthCenter(Vector3 inEarthCenter)
		{
			m_EarthCenter = inEarthCenter;
		}

		/* 重力を生成する
		 * @param inTrans 場所
		 * @param out 重力*/
		public Vector3 GetGravity(Vector3 inTrans)
		{
			// Scaled unit vector away from the centre, so the strength is the same at any distance;
			// the gravity tasks subtract it to fall and add it to fly up.
			return -1*GRAVITY_SCALE*GetGravityDir(inTrans);
		}

		/* 重力の方向を取得
		 * @param inTrans
		 * @return out 重力の方向*/
		public Vector3 GetGravityDir(Vector3 inTrans)
		{
			// At the centre itself the difference is zero and Normalize yields NaN components.
			return Vector3.Normalize( m_EarthCenter-inTrans);
		}

		/* 少量加算する
		 * @param inTrans 場所
		 * @return out 少量を加算した値*/
		public Vector3 CalcAddEpsilon(Vector3 inTrans)
		{
			return CalcAddPos(inTrans,0.1f);
		}

		/* 指定分だけ加算する
		 * @param inTrans 場所
		 * @param inAdd 加算量
		 * @return out 指定分だけ加算した値*/
		public Vector3 CalcAddPos(Vector3 inTrans, Single inAdd)
		{
			// Pushes a point outward along its radius; for example, with the centre at zero,
			// (10,0,0) plus 0.1 gives (10.1,0,0).
			var world = inTrans - m_EarthCenter;
			var normal = Vector3.Normalize(world);

			var res = normal*inAdd;
			return res + inTrans;
		}
	}
}
