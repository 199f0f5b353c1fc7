/*
 * Checks, without a game window, where the 3D camera projects a point, how the target-following
 * camera movement steps, and how gauge sprites are sized from a ratio. Each test builds its
 * objects directly and asserts on their results.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Xna.Graphics.CameraView;
using Ralbetro.Xna.Graphics.Model2Ds.Gauge;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Xunit;

namespace Callabex.Tests
{
    public class Graphics3DTests
    {
        private static readonly Vector3 CENTER = new Vector3(10, -4, 3);

        [Fact]
        public void PointInFrontOfTheCameraProjectsInsideTheScreen()
        {
            CameraViewBasic view = new CameraViewBasic();
            view.SetEye(new Vector3(0, 0, 100));
            // The camera looks straight at CENTER, so CENTER must project to the middle of an
            // 800×600 viewport: (400, 300).
            view.SetAt(CENTER);
            view.SetUp(Vector3.Up);
            // The projection uses a 45° field of view, a 4:3 aspect ratio, near 1 and far 200. The
            // eye is about 97.6 units from CENTER, which is inside that range, so the projected
            // depth lies in 0..1.
            Matrix proj = new CameraProj3D(MathHelper.PiOver4, 4f / 3f, 1, 200).CreateMatrix();
            Viewport viewport = new Viewport(0, 0, 800, 600);
            Vector3 at = viewport.Project(CENTER, proj, view.CreateMatrix(), Matrix.Identity);
            Vector3 above = viewport.Project(CENTER + new Vector3(0, 5, 0), proj, view.CreateMatrix(), Matrix.Identity);
            Assert.Equal(400, at.X, 2);
            Assert.Equal(300, at.Y, 2);
            Assert.InRange(at.Z, 0, 1);
            // A point 5 units up must land above the middle, because screen Y grows downward.
            Assert.InRange(above.Y, 0, 299);
        }

        [Fact]
        public void CameraMoveAcceleratesWithoutPassingTheTarget()
        {
            CameraMoveTarget move = new CameraMoveTarget();
            move.SetAcc(1);
            move.SetInitVelocity(1);
            move.SetMaxVelocity(10);
            move.SetDistanceBound(0.5f);
            // One frame at 60 frames per second.
            TimeSpan frame = TimeSpan.FromMilliseconds(1000.0 / 60);
            Vector3 target = new Vector3(6, 0, 0);
            Vector3 first = move.Action(Vector3.Zero, frame, target);
            Vector3 second = move.Action(first, frame, target);
            // The position steps from 0 to 2 and then to 5. With 1 unit left, the third call
            // returns exactly the target instead of passing it.
            Assert.Equal(2, first.X, 3);
            Assert.Equal(5, second.X, 3);
            Assert.Equal(target, move.Action(second, frame, target));
        }

        [Fact]
        public void GaugeFrontWidthFollowsTheRatio()
        {
            // Created without running any constructor; the gauge is also given null as its first
            // argument, and the test only reads sizes and positions.
            DrawSprite front = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            DrawSprite back = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            SingleGaugeObjectX gauge = new SingleGaugeObjectX(null, front, back);
            gauge.SetPos(10, 20);
            gauge.SetSize(new Vector2(40, 4));
            gauge.SetRatio(0.25f);
            gauge.Update(null, TimeSpan.Zero);
            // A ratio of 0.25 on a width of 40 gives a front width of 10. The back keeps the full
            // size, and the height of 4 is unchanged.
            Assert.Equal(new Vector2(10, 4), front.GetSize());
            Assert.Equal(new Vector2(40, 4), back.GetSize());
            Assert.Equal(new Vector2(10, 20), front.GetPos());
        }

        [Fact]
        public void ASoldierGaugeStaysShownOnceItIsNoLongerFull()
        {
            DrawSprite front = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            DrawSprite back = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            Callabex.Game.Map.Soldier.MyGaugeObject gauge = new Callabex.Game.Map.Soldier.MyGaugeObject(null, front, back);
            gauge.SetRatio(1.0f);
            gauge.SetRatio(0.5f);
            // After dropping to half and four seconds of updates, the status is still the general
            // one.
            gauge.Update(null, TimeSpan.FromSeconds(4));
            Assert.IsType<Callabex.Game.Map.Soldier.MyGaugeObject.GeneralStatus>(GameHarness.Field<object>(gauge, "m_Status"));
            gauge.SetRatio(1.0f);
            // Only a return to a full ratio switches the status back to full.
            Assert.IsType<Callabex.Game.Map.Soldier.MyGaugeObject.FullStatus>(GameHarness.Field<object>(gauge, "m_Status"));
        }
    }
}
