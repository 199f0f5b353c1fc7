using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Callabex.Lib.Shadow;
using Callabex.Lib.Shadow.Objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Xna.Graphics.CameraView;
using Ralbetro.Xna.Graphics.Model2Ds.Gauge;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Graphics.Model3Ds.Flare;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Ralbetro.Xna.Maths.Picking;
using Xunit;

namespace Callabex.Tests
{
    public class Graphics3DTests
    {
        private static readonly Vector3 CENTER = new Vector3(10, -4, 3);

        [Fact]
        public void StandInModelTrianglesAreTheScaledSphereWithUpOutward()
        {
            DrawShadowStatic model = new DrawShadowStatic(null, "StaticModel/Ground/Any");
            model.SetWorldMatrix(Matrix.CreateScale(5) * Matrix.CreateTranslation(CENTER));
            Vector3 start = CENTER + Vector3.Normalize(new Vector3(3, 2, -1)) * 20;
            PickingResult hit = new Triangles(model.GetVertexes().ToArray()).IntersectsRay(new Ray(start, Vector3.Normalize(CENTER - start)));
            Assert.InRange(hit.GetHitLength(), 14.9f, 15.1f);
            Assert.True(Vector3.Dot(-hit.GetPlane().Normal(), hit.GetHitTrans() - CENTER) > 0);
        }

        [Fact]
        public void BoundingSphereFollowsTheWorldMatrix()
        {
            DrawShadowStatic model = new DrawShadowStatic(null, "StaticModel/Object/Any");
            model.SetWorldMatrix(Matrix.CreateScale(2, 3, 4) * Matrix.CreateRotationY(1) * Matrix.CreateTranslation(CENTER));
            Assert.Equal(CENTER, model.GetTransformedSphere().Center);
            Assert.Equal(4, model.GetTransformedSphere().Radius, 4);
            Assert.Equal(2, model.GetMinTransformedSphere().Radius, 4);
        }

        [Fact]
        public void AnimationKeepsItsClipAndPlaysALimitedOneOnce()
        {
            DrawShadowAnimation model = new DrawShadowAnimation(null, "AnimationModel/Soldier", "Walk");
            model.AddLimitedAnimation("Attack");
            Assert.Equal("Attack", model.GetAnimationName());
            model.Update(null, TimeSpan.FromMilliseconds(16));
            Assert.Equal("Walk", model.GetAnimationName());
        }

        [Fact]
        public void BillboardStandsOnTheSphereAndFacesTheEye()
        {
            BillboardSphereMatrix matrix = new BillboardSphereMatrix();
            Vector3 trans = CENTER + new Vector3(0, 0, 50);
            matrix.SetTrans(trans);
            CameraViewBasic view = new CameraViewBasic();
            view.SetEye(trans + new Vector3(30, 0, 7));
            Matrix m = matrix.Create(CENTER, view);
            Assert.True(Vector3.Distance(Vector3.Backward, Vector3.Normalize(m.Up)) < 1e-4f);
            Assert.True(Vector3.Distance(Vector3.Right, Vector3.Normalize(m.Backward)) < 1e-4f);
        }

        [Fact]
        public void PointInFrontOfTheCameraProjectsInsideTheScreen()
        {
            CameraViewBasic view = new CameraViewBasic();
            view.SetEye(new Vector3(0, 0, 100));
            view.SetAt(CENTER);
            view.SetUp(Vector3.Up);
            Matrix proj = new CameraProj3D(MathHelper.PiOver4, 4f / 3f, 1, 200).CreateMatrix();
            Viewport viewport = new Viewport(0, 0, 800, 600);
            Vector3 at = viewport.Project(CENTER, proj, view.CreateMatrix(), Matrix.Identity);
            Vector3 above = viewport.Project(CENTER + new Vector3(0, 5, 0), proj, view.CreateMatrix(), Matrix.Identity);
            Assert.Equal(400, at.X, 2);
            Assert.Equal(300, at.Y, 2);
            Assert.InRange(at.Z, 0, 1);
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
            TimeSpan frame = TimeSpan.FromMilliseconds(1000.0 / 60);
            Vector3 target = new Vector3(6, 0, 0);
            Vector3 first = move.Action(Vector3.Zero, frame, target);
            Vector3 second = move.Action(first, frame, target);
            Assert.Equal(2, first.X, 3);
            Assert.Equal(5, second.X, 3);
            Assert.Equal(target, move.Action(second, frame, target));
        }

        [Fact]
        public void GaugeFrontWidthFollowsTheRatio()
        {
            DrawSprite front = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            DrawSprite back = (DrawSprite)RuntimeHelpers.GetUninitializedObject(typeof(DrawSprite));
            SingleGaugeObjectX gauge = new SingleGaugeObjectX(null, front, back);
            gauge.SetPos(10, 20);
            gauge.SetSize(new Vector2(40, 4));
            gauge.SetRatio(0.25f);
            gauge.Update(null, TimeSpan.Zero);
            Assert.Equal(new Vector2(10, 4), front.GetSize());
            Assert.Equal(new Vector2(40, 4), back.GetSize());
            Assert.Equal(new Vector2(10, 20), front.GetPos());
        }

        [Fact]
        public void ShadowBatchSortsDrawsAndClearsTheSameLists()
        {
            ShadowBatch batch = new ShadowBatch(null, null);
            List<Ralbetro.Xna.Graphics.Model3Ds.IDraw3D> draws = batch.GetDraw3Ds();
            batch.Add(new DrawShadowStatic(null, "StaticModel/Object/Any"));
            batch.Add(new DrawPerticleModel(null, "Perticle/Any"));
            batch.Add(new DrawLightFlare(null));
            Assert.Single(draws);
            Assert.Single(batch.GetPerticles());
            Assert.Single(batch.GetLens());
            batch.Clear();
            Assert.Same(draws, batch.GetDraw3Ds());
            Assert.Empty(draws);
        }

        private class RecordModule : ModuleBase
        {
            private List<string> m_Log;
            private string m_Name;

            public RecordModule(List<string> inLog, string inName)
            {
                m_Log = inLog;
                m_Name = inName;
            }

            public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
            {
                m_Log.Add(m_Name);
            }
        }

        [Fact]
        public void ShadowBatchRunsModulesInTheOrderAdded()
        {
            ShadowBatch batch = new ShadowBatch(null, null);
            List<string> log = new List<string>();
            batch.AddModules(new List<ModuleBase> { new RecordModule(log, "3D"), new RecordModule(log, "2D") });
            batch.Action(null, TimeSpan.Zero);
            batch.ClearModules();
            batch.Action(null, TimeSpan.Zero);
            Assert.Equal(new[] { "3D", "2D" }, log);
        }
    }
}
