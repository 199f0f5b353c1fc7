using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Callabex.Game.Map.Base;
using Callabex.Lib;

namespace Callabex.Game.Map
{
	/// <summary>
	/// 地面の上の物体の傾きを計算するIK
	/// </summary>
	public abstract class IKRadianOnGround : GroundItemBase
	{
		/// <summary>
		/// マトリックス
		/// </summary>
		protected IKRadianMatrix m_CloudMatrix;

		/// <summary>
		/// 現在上にいる地形
		/// </summary>
		private Triangle m_OnTriangle;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IKRadianOnGround
		(
			GameDevice inInit,
			int inPriority,
			Vector3 inTrans,
			GroundHitter inCretor)
			: base(inCretor, inInit, inPriority)
		{
			m_CloudMatrix = new IKRadianMatrix();
			m_CloudMatrix.SetTrans(inTrans);
		}

		/// <summary>
		/// 位置の設定
		/// </summary>
		public override void SetTrans(Vector3 inTrans)
		{
			m_CloudMatrix.SetTrans(inTrans);
			// The ground is probed at the new position; when nothing is hit the last triangle is
			// kept for the normal.
			MyPickingResult anResult = m_Creator.GroundHit(true, true, inTrans);

			if (anResult != null)
			{
				m_OnTriangle = anResult.GetPlane();

				// The object under this one is told that this one now stands on it, on every
				// position change.
				anResult.GetObject().OnOver(this);
			}

			// Each setter ends with UpdateWorld so the world matrix follows position, rotation and
			// scale right away.
			UpdateWorld();
		}

		/// <summary>
		/// 回転
		/// </summary>
		public void SetRotation(float inRotation)
		{
			m_CloudMatrix.SetYRotation(inRotation);
			UpdateWorld();
		}

		/// <summary>
		/// スケールの指定
		/// </summary>
		/// <param name="inScale"></param>
		public void SetScale(Vector3 inScale)
		{
			m_CloudMatrix.SetScale(inScale);
			UpdateWorld();
		}

		/// <summary>
		/// 行列を作成
		/// </summary>
		/// <returns></returns>
		protected virtual Matrix CreateMatrix()
		{
			return m_CloudMatrix.Create(GetNormal());
		}

		/// <summary>
		/// 現在乗っている地形から求めた正確な法線
		/// </summary>
		public Vector3 GetNormal()
		{
			// Before any ground hit there is no triangle, so up is taken as the opposite of
			// gravity at the current position.
			if (m_OnTriangle == null)
			{
				return -m_Creator.GetGravityDir(GetTrans());
			}
			// The triangle normal is negated; the matrix build takes the opposite of the face
			// normal.
			return -m_OnTriangle.Normal();
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public override Vector3 GetTrans()
		{
			return m_CloudMatrix.GetTrans();
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public float GetYRotation()
		{
			return m_CloudMatrix.GetYRotation();
		}
	}
}
