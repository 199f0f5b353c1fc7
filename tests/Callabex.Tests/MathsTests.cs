/*
 * Checks the maths helpers without the game harness: rotation and world matrices, sphere
 * coordinates, triangle picking, screen rays, walking on a sphere and rectangle overlap. Each test
 * compares a helper's output with values worked out by hand, using Near for vectors and decimal
 * places for floats.
 */
using System;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;
using Xunit;

namespace Callabex.Tests
{
    public class MathsTests
    {
        /// <summary>
        /// Fails, showing both vectors, unless they are closer than inTolerance.
        /// </summary>
        private static void Near(Vector3 inExpected, Vector3 inActual, float inTolerance = 1e-3f)
        {
            Assert.True(Vector3.Distance(inExpected, inActual) < inTolerance, $"expected {inExpected}, got {inActual}");
        }

        /// <summary>
        /// Off the origin on every axis, so a helper that assumed a centre of zero would fail here.
        /// </summary>
        private static readonly Vector3 CENTER = new Vector3(5, -3, 2);

        [Fact]
        public void YawRollPitchMatrixIsOrthonormal()
        {
            // A rotation's transpose is its inverse, so m times its transpose must be the identity
            // in all sixteen elements.
            Matrix m = YawRollPitch.Random().CreateMatrix();
            Matrix product = m * Matrix.Transpose(m);
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(Matrix.Identity[i], product[i], 4);
            }
        }

        [Fact]
        public void EzMatrixScalesThenRotatesThenMoves()
        {
            // UnitX scaled by 2 is (2,0,0), a quarter turn about Y takes it to (0,0,-2), and the
            // move gives (10,0,-2); any other order of scale, turn and move gives another point.
            EzMatrix ez = new EzMatrix();
            ez.SetScale(2, 2, 2);
            ez.SetYawRollPitch(new YawRollPitch(MathHelper.PiOver2, 0, 0));
            ez.SetTrans(new Vector3(10, 0, 0));
            Near(new Vector3(10, 0, -2), Vector3.Transform(Vector3.UnitX, ez.Create()));
        }

        [Theory]
        [InlineData(30f, 45f)]
        [InlineData(-60f, -120f)]
        public void SphereCordinateGivesLatitudeAndLongitudeInRadians(float inLatDeg, float inLonDeg)
        {
            // North and Greenwich lie 40 from CENTER but the test point lies 50 away, so only
            // direction decides the angles; the negative row covers the south and the other side
            // of Greenwich.
            SphereCordinate sphere = new SphereCordinate();
            sphere.SetCenter(CENTER);
            sphere.SetNorth(CENTER + new Vector3(0, 40, 0));
            sphere.SetGreenwich(CENTER + new Vector3(0, 0, 40));
            float lat = MathHelper.ToRadians(inLatDeg);
            float lon = MathHelper.ToRadians(inLonDeg);
            // 東は北から見て反時計回り（+Y 軸まわりの正の回転）
            Vector3 dir = Vector3.Transform(Vector3.UnitZ, Matrix.CreateRotationX(-lat) * Matrix.CreateRotationY(lon));
            Vector3 point = CENTER + dir * 50;
            Assert.Equal(lat, sphere.Latitude(point), 4);
            Assert.Equal(lon, sphere.Longtitude(point), 4);
        }

        /// <summary>
        /// The same triangle at heights 0 and 5; at x = 0 it covers z from -0.5 to 0.5, so the Y
        /// axis passes through both and x = 3 through neither.
        /// </summary>
        private static Triangles TwoFloors()
        {
            return new Triangles(new[]
            {
                new Vector3(-1, 0, -1), new Vector3(-1, 0, 1), new Vector3(1, 0, 0),
                new Vector3(-1, 5, -1), new Vector3(-1, 5, 1), new Vector3(1, 5, 0),
            });
        }

        [Fact]
        public void RayHitsNearestTriangle()
        {
            // Falling from y = 10, the ray meets the y = 5 floor after 5 units and the y = 0 floor
            // after 10; only the nearer hit comes back.
            PickingResult hit = TwoFloors().IntersectsRay(new Ray(new Vector3(0, 10, 0), -Vector3.UnitY));
            Near(new Vector3(0, 5, 0), hit.GetHitTrans());
            Assert.Equal(5f, hit.GetHitLength(), 4);
        }

        [Fact]
        public void RayBesideTrianglesMisses()
        {
            Assert.Null(TwoFloors().IntersectsRay(new Ray(new Vector3(3, 10, 0), -Vector3.UnitY)));
        }

        [Fact]
        public void SegmentHitsOnlyWithinItsLength()
        {
            // From y = 3 to y = -3 the segment crosses only the y = 0 floor; from y = 3 to y = 1
            // it crosses nothing, though a ray going that way would.
            Triangles floors = TwoFloors();
            Near(new Vector3(0, 0, 0), floors.IntersetsSegment(new Vector3(0, 3, 0), new Vector3(0, -3, 0)).GetHitTrans());
            Assert.Null(floors.IntersetsSegment(new Vector3(0, 3, 0), new Vector3(0, 1, 0)));
        }

        [Fact]
        public void NegatedNormalOfClockwiseGroundPointsUp()
        {
            // XNA の表面は上から見て時計回り
            Triangle ground = new Triangle(new Vector3(0, 0, 0), new Vector3(0, 0, -1), new Vector3(1, 0, 0));
            Near(Vector3.Up, -ground.Normal());
        }

        [Theory]
        [InlineData(0f, 50f, 0f)]
        [InlineData(0f, -50f, 0f)]
        [InlineData(30f, 10f, -40f)]
        public void IKRadianMatrixStandsOnSphereAndTurnsAboutUp(float inX, float inY, float inZ)
        {
            // The rows put the point above, below and slanted from CENTER, covering the cases
            // where up is parallel and opposite to world Y.
            Vector3 trans = CENTER + new Vector3(inX, inY, inZ);
            Vector3 up = Vector3.Normalize(trans - CENTER);
            IKRadianMatrix ik = new IKRadianMatrix();
            ik.SetTrans(trans);
            ik.SetScale(new Vector3(2, 2, 2));
            Matrix plain = ik.Create(CENTER);
            ik.SetYRotation(MathHelper.PiOver2);
            Matrix turned = ik.Create(CENTER);
            Near(trans, turned.Translation);
            // With scale 2, the local up comes out as twice the unit surface normal.
            Near(up * 2, Vector3.TransformNormal(Vector3.Up, turned));
            // Y 回転は上方向まわり: 90度回した X 軸 = 元の -Z 軸
            Near(Vector3.TransformNormal(Vector3.Forward, plain), Vector3.TransformNormal(Vector3.Right, turned));
        }

        [Fact]
        public void IKDirectionMatrixFacesPurposeAlongSurface()
        {
            // On +Z from CENTER, the surface up is UnitZ; the purpose (1,0,-1)/√2 loses its part
            // along that up, leaving UnitX as the facing direction.
            IKDirectionMatrix ik = new IKDirectionMatrix();
            Vector3 trans = CENTER + new Vector3(0, 0, 50);
            ik.SetTrans(trans);
            ik.SetPurposeDir(Vector3.Normalize(new Vector3(1, 0, -1)));
            Matrix world = ik.Create(CENTER);
            Near(trans, world.Translation);
            Near(Vector3.UnitZ, world.Up);
            Near(Vector3.UnitX, world.Forward);
            Assert.Equal(Matrix.CreateWorld(Vector3.Zero, Vector3.UnitX, Vector3.UnitZ), ik.GetRollMatrix());
        }

        [Fact]
        public void PickingRayThroughScreenCentreFollowsViewDirection()
        {
            Vector3 eye = new Vector3(3, 4, 20);
            Vector3 at = new Vector3(-2, 1, 0);
            Matrix view = Matrix.CreateLookAt(eye, at, Vector3.Up);
            Matrix proj = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, 4f / 3f, 1f, 1000f);
            // (400,300) is the middle of the 800 by 600 viewport, so the ray follows the view
            // direction and starts on the near plane, 1 unit from the eye.
            Ray ray = new PickingRayCreator().Create(new Vector2(400, 300), new Viewport(0, 0, 800, 600), view, proj);
            Near(Vector3.Normalize(at - eye), ray.Direction);
            Near(eye + Vector3.Normalize(at - eye), ray.Position, 1e-2f);
        }

        [Theory]
        [InlineData(0f, 50f, 0f)]
        [InlineData(0f, 0f, -50f)]
        public void PurposeMoveWalksOnSphereToTarget(float inX, float inY, float inZ)
        {
            PurposeMove move = new PurposeMove();
            Vector3 now = new Vector3(0, 0, 50);
            Vector3 target = new Vector3(inX, inY, inZ);
            int steps = 0;
            // Each step of 1 must keep the radius at 50. A quarter circle is about 78.5 steps and
            // a half about 157, so the 200-step cap only trips if the walk never ends.
            for (Vector3? next = move.Action(now, target, 1f); next != null; next = move.Action(now, target, 1f))
            {
                Assert.Equal(50f, next.Value.Length(), 2);
                Assert.True(Vector3.Distance(now, next.Value) <= 1.001f);
                now = next.Value;
                Assert.True(++steps < 200);
            }
            Assert.True(Vector3.Distance(now, target) <= 1f);
        }

        [Fact]
        public void CalcDelGravityKeepsUnitDirectionAlongGround()
        {
            // (3,4,0) loses its part along the third argument's Y direction, leaving (3,0,0),
            // which normalises to UnitX whatever that argument's length.
            Vector3 dir = IKOrg.CalcDelGravity(Vector3.Zero, new Vector3(3, 4, 0), Vector3.UnitY * 2);
            Near(Vector3.UnitX, dir);
        }

        [Fact]
        public void FloatRectanglesOverlapOnlyWhenAreasShare()
        {
            FloatRectangle screen = new FloatRectangle(Vector2.Zero, new Vector2(800, 600));
            Assert.True(new FloatRectangle(new Vector2(790, 590), new Vector2(20, 20)).IsHit(screen));
            // Starting exactly at x = 800, this rectangle only shares the screen's edge, and that
            // is not a hit; the first rectangle overlaps a 10 by 10 corner.
            Assert.False(new FloatRectangle(new Vector2(800, 0), new Vector2(20, 20)).IsHit(screen));
        }

        [Fact]
        public void RingPointsCircleThePolesMidpoint()
        {
            var ring = new Callabex.Game.Map.Planet.RingPointCreator(4).Create(CENTER + new Vector3(0, 10, 0), CENTER - new Vector3(0, 10, 0), 20);
            Assert.Equal(4, ring.Count);
            // Stepping 20 from each point towards CENTER lands on CENTER, so every point lies 20
            // from the poles' midpoint.
            Assert.All(ring, p => Near(CENTER, p + Vector3.Normalize(CENTER - p) * 20));
        }
    }
}
