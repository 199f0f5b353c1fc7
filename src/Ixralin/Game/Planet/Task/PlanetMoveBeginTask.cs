using System;
using Ixralin.Game.Map.Planet;
using Ralbetro.Xna.Graphics.CameraView;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map;

namespace Ixralin.Game.Planet.Task
{
    /// <summary>
    /// Rotates each planet about the sun every frame and moves the camera with the earth.
    /// </summary>
    public class PlanetMoveBeginTask:GameTaskObject
    {
        #region メンバ
        private PlanetManager m_PlanetManager;
        /// <summary>
        /// The view that was set before this task wrapped it; each frame wraps this one again.
        /// </summary>
        private ICameraView m_BaseView;
        /// <summary>
        /// One degree per second, scaled per millisecond.
        /// </summary>
        private static float MOVE_VAL = MathHelper.ToRadians(1.0f) / 1000.0f;
        #endregion


        #region メソッド
        public PlanetMoveBeginTask(PlanetManager inPlanet)
            : base(inPlanet.Init(), (int)GamePriority.PLANET_MOVE_BEGIN)
        { 
            m_PlanetManager = inPlanet;
        }

        /// <summary>
        /// Moves the sun's start position to the origin, applies the yaw, then moves it back (row
        /// vectors), rotating about that position by the planet's yaw.
        /// </summary>
        private Matrix CreateMatrix(PlanetObjectBase inPlanet,PlanetObjectBase sun)
        {
            Matrix anSunTrans = Matrix.CreateTranslation(sun.GetStartTrans());
            Matrix anRotation = Matrix.CreateRotationY(inPlanet.GetYawRotation());
            Matrix anInv = Matrix.CreateTranslation(-sun.GetStartTrans());
            return anInv * anRotation * anSunTrans;
        }

        private void ActionPlanet(PlanetObjectBase inPlanet, PlanetObjectBase sun, TimeSpan inTime)
        {
            var rad = inPlanet.GetYawRotation() + MOVE_VAL * (float)inTime.TotalMilliseconds;
            inPlanet.SetYawRotation(rad);
            var mat = CreateMatrix(inPlanet,sun);
            // Every object revolving with the planet takes the same matrix, so they orbit
            // together.
            foreach (var rev in inPlanet.GetRevObjects())
            {
                rev.SetRevMatrix(mat);
            }
        }


        public override void Action(System.TimeSpan inTime, GameDevice inLap)
        {
            PlanetObjectBase sun = m_PlanetManager.GetSun();

            foreach (var p in m_PlanetManager.Gets())
            {
                ActionPlanet(p, sun, inTime);
            }


            var earth = m_PlanetManager.GetEarth();

            // Built after the loop, so the camera uses this frame's earth rotation.
            Matrix mat = CreateMatrix(earth,sun);

            var view = inLap.Graphics().GetCameraView();
            // A view not made here becomes the base, and the base is wrapped anew each frame, so
            // last frame's wrapper is never wrapped again.
            if (!(view is MyView))
            {
                m_BaseView = view;
            }
            inLap.Graphics().SetCameraView(new MyView(m_BaseView,mat));
        }

        /// <summary>
        /// Camera view carried along by a planet's orbit matrix: eye, target and up are transformed
        /// by it.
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

            public override Matrix CreateMatrix()
            {
                // The inverse orbit matrix comes first so that world points are moved back into
                // the planet's frame before the wrapped view applies.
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
        #endregion
    }
}
