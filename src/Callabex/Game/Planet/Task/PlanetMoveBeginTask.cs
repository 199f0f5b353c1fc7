/*
 * Drives planets around the sun and makes the camera follow the earth. Each frame every planet's
 * yaw grows by a fixed rate per millisecond. A rotation about the sun's start position is built
 * from that yaw and passed to each of the planet's revolving objects. The earth's matrix then
 * wraps the current camera view in MyView, which moves eye, at and up by that matrix and puts its
 * inverse in front of the view matrix.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Designe.Task;
using Callabex.Game.Map.Planet;
using Ralbetro.Xna.Graphics.CameraView;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Planet.Task
{
	/// <summary>
	/// 星を動かす処理
	/// </summary>
	public class PlanetMoveBeginTask : GameTaskObject
	{
		private PlanetManager m_PlanetManager;

		/// <summary>
		/// One degree per 1000 ms, in radians. After one second a planet has turned 1°, so a full
		/// turn takes 360 s.
		/// </summary>
		private static float MOVE_VAL = MathHelper.ToRadians(1.0f) / 1000;

		public PlanetMoveBeginTask(PlanetManager inPlanet)
			: base(inPlanet.Device(), (int)GamePriority.PLANET_MOVE_BEGIN)
		{
			m_PlanetManager = inPlanet;
		}

		/// <summary>
		/// 回転Matrixを作成
		/// </summary>
		private Matrix CreateMatrix(PlanetObjectBase inPlanet, PlanetObjectBase sun)
		{
			Matrix anSunTrans = Matrix.CreateTranslation(sun.GetStartTrans());

			Matrix anRotation = Matrix.CreateRotationY(inPlanet.GetYawRotation());
			Matrix anInv = Matrix.CreateTranslation(-sun.GetStartTrans());

			//row型: 太陽を原点へ移し、回して、戻す
			return anInv * anRotation * anSunTrans;
		}

		private void ActionPlanet(PlanetObjectBase inPlanet, PlanetObjectBase sun, TimeSpan inTime)
		{
			float anDeg = inPlanet.GetYawRotation();
			anDeg += MOVE_VAL * (float)inTime.TotalMilliseconds;

			inPlanet.SetYawRotation(anDeg);

			//DragonMapのやりくりをするため
			Matrix anMatrix = CreateMatrix(inPlanet, sun);

			foreach (var anObj in inPlanet.GetRevObjects())
			{
				anObj.SetRevMatrix(anMatrix);
			}
		}

		/// <summary>
		/// 惑星用の視界
		/// </summary>
		private class MyView : ICameraView
		{
			private ICameraView m_View;
			private Matrix m_Matrix;

			public MyView(ICameraView inView, Matrix inMatrix)
			{
				m_View = inView;
				m_Matrix = inMatrix;
			}

			//参照実装
			public override Matrix CreateMatrix()
			{
				// Undoing the orbit matrix before the wrapped view gives the same view as the
				// camera carried along the orbit by m_Matrix.
				return Matrix.Invert(m_Matrix) * m_View.CreateMatrix();
			}

			public override Vector3 GetEye()
			{
				return Vector3.Transform(m_View.GetEye(), m_Matrix);
			}

			public override Vector3 GetAt()
			{
				return Vector3.Transform(m_View.GetAt(), m_Matrix);
			}

			public override Vector3 GetUp()
			{
				return Vector3.Transform(m_View.GetUp(), m_Matrix);
			}
		}
		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			PlanetObjectBase anSun = m_PlanetManager.GetSun();

			foreach (PlanetObjectBase anPlanet in m_PlanetManager.Gets())
			{
				ActionPlanet(anPlanet, anSun, inTime);
			}

			var anBase = m_PlanetManager.GetEarth();
			Matrix anEarthMatrix = CreateMatrix(anBase, anSun);

			ICameraView anView = inLap.Graphics().GetCameraView();

			// The earth's matrix is built after all yaws have been advanced, so the camera matches
			// this frame's earth position.
			inLap.Graphics().SetCameraView(new MyView(anView, anEarthMatrix));
		}
	}
}
