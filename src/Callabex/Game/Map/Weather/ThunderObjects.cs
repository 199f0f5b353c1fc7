/*
 * Draws a lightning bolt as a camera-facing sprite that stretches from the object's position down
 * to the ground below it, and reports a THUNDER weather event every frame. Each Action re-measures
 * the ground distance through the GroundHitter, places the sprite at the midpoint and scales it to
 * that height. It also toggles the sprite's visibility on a timed interval. The event is added
 * whether or not the sprite is currently shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Graphics.Batch;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Lib.Maths;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.WeatherEvents;
namespace Callabex.Game.Map.Weather {
	/// <summary>
	/// エフェクトです
	/// </summary>
	public class ThunderObjects : WetherBase {
		private const string THUNDER = "Sprite/Weather/Thunder";
		private const float SPHERE = 3;
		private const float THUNDER_SCALE_X = 8;
		private const float THUNDER_SCALE_Z = 8;
		private static readonly Vector3 CLOUD_SCALE = new Vector3(3, 3, 3);
		/// <summary>
		/// Interval for m_Checker; each time it reports elapsed, the bolt switches between shown
		/// and hidden.
		/// </summary>
		private static readonly TimeSpan OVER_TIME = new TimeSpan(0, 0, 5);

		private DrawVertexBuffer3D m_Thunder;
		private GroundHitter m_Hitter;
		private BillboardSphereMatrix m_Matrix;
		private Ralbetro.IO.Time.TimeIntervalChecker m_Checker;
		private bool m_IsDraw;
		private WeatherEventManager m_Weather;

		/// <summary>
		///  初期化を行います。
		/// </summary>
		/// <param name="inInit">デバイス</param>
		/// <param name="inHitter">当たりクラス</param>
		public ThunderObjects(GameDevice inInit, GroundHitter inHitter, WeatherEventManager inWeather)
			: base(inInit, inHitter) {
			m_Hitter = inHitter;
			m_Weather = inWeather;
			VertexPositionColorTexture[] vertices = DrawBillboardBase.CreateVertecies(Ralbetro.Maths.FloatRectangle.BasicSprite);
			m_Thunder = new DrawVertexBuffer3D(inInit.Graphics(), THUNDER, vertices);
			m_Checker = new Ralbetro.IO.Time.TimeIntervalChecker(OVER_TIME);
			m_IsDraw = true;
			m_Matrix = new BillboardSphereMatrix();
		}

		/// <summary>
		/// Builds a new array in which each position is run through inMatrix, while colour and
		/// texture coordinates are copied unchanged; the input array is left as it was.
		/// </summary>
		private static VertexPositionColorTexture[] Transform(VertexPositionColorTexture[] inVertex, Matrix inMatrix) {
			List<VertexPositionColorTexture> vertices = new List<VertexPositionColorTexture>();
			foreach (VertexPositionColorTexture ver in inVertex) {
				Vector3 position = Vector3.Transform(ver.Position, inMatrix);
				vertices.Add(new VertexPositionColorTexture(position, ver.Color, ver.TextureCoordinate));
			}
			return vertices.ToArray();
		}

		/// <summary>
		/// Midpoint between the object and the ground hit straight below it, e.g. an object at
		/// (0,30,0) with a hit at (0,10,0) gives (0,20,0), so the sprite's centre sits halfway
		/// down.
		/// </summary>
		private Vector3 CalcPosition() {
			MyPickingResult groundPos = m_Hitter.GroundHit(true, true, GetTrans());
			return (groundPos.GetHitTrans() + GetTrans()) / 2;
		}

		/// <summary>
		/// Only Y is stretched: the scale is the ground distance divided by the sprite's bounding
		/// diameter. With radius 0.5 and a height of 20 this gives 20, so the sprite spans the
		/// whole gap; X and Z stay at 8.
		/// </summary>
		private Vector3 CalcSize() {
			BoundingSphere sphere = m_Thunder.GetOriginBoundingSphere();
			float height = CalcHeight();
			float scale = height / (2.0f * sphere.Radius);
			return new Vector3(THUNDER_SCALE_X, scale, THUNDER_SCALE_Z);
		}

		private float CalcHeight() {
			MyPickingResult groundPos = m_Hitter.GroundHit(true, true, GetTrans());
			return Vector3.Distance(groundPos.GetHitTrans(), GetTrans());
		}

		/// <summary>
		/// リセットをします
		/// </summary>
		public override void Reset() {
			// Restarts the blink timer and shows the bolt again.
			m_Checker.Reset();
			m_IsDraw = true;
		}

		/// <summary>
		/// WetherEnum
		/// </summary>
		/// <returns></returns>
		public override WetherEnum GetWetherEnum() {
			return WetherEnum.THUNDER;
		}

		/// <summary>
		/// 自分のActionです
		/// </summary>
		/// <param name="inTime">現在時刻</param>
		/// <param name="inLap">描画デバイス</param>
		public override void Action(TimeSpan inTime, GameDevice inLap) {
			base.Action(inTime, inLap);
			m_Matrix.SetTrans(CalcPosition());
			m_Matrix.SetScale(CalcSize());
			// Translation and scale are set first because Create builds the billboard matrix from
			// them, together with the earth centre and the camera view.
			m_Thunder.SetWorldMatrix(m_Matrix.Create(m_Hitter.GetEarthCenter(), inLap.Graphics().GetCameraView()));
			// Each tick of the checker flips m_IsDraw, so shown and hidden phases alternate, each
			// one interval long.
			if(m_Checker.Action(inTime)){
				if (m_IsDraw) {
					m_IsDraw = false;
				} else {
					m_IsDraw = true;
				}
			}
			if (m_IsDraw) {
				inLap.Batch().Add(m_Thunder);
			}


			// Emitted every frame, including the hidden phases, with this object as the source so
			// that WeatherActionTask skips it when applying the event.
			m_Weather.AddEvent(new WeatherEventObject(
			  GetTransformedSphere(),
			  this,
			  WetherEnum.THUNDER
			  ));
		}
	}
}
