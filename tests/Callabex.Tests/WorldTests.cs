/*
 * Runs the game through GameHarness and MapPlay to check world-level behaviour: the start screen
 * texts and advancing time, the periodic world dump in the log, which ground each object is sorted
 * under, ground hits after a ground moves, and that a soldier's step on the land mesh never ends
 * inside it. Each test creates and disposes its own harness, and private fields are read by name
 * through GameHarness.Field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Task;
using Callabex.Game.Time;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Maths.Picking;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other, so concurrent tests
    /// cannot share the game state the harness sets up.
    /// </summary>
    [Collection("Game")]
    public class WorldTests
    {
        [Fact]
        public void GameStartShowsGoldRaidCountdownItemSlotsAndRunsTime()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                TimeManager time = GameHarness.Field<TimeManager>(map, "m_TimeManager");
                TimeSpan before = time.GetThisTime();
                // 30 frames at about 16.67 ms each is roughly 0.5 s, so the 0.4 s bound leaves
                // slack for frame timing.
                h.Frames(30);
                Assert.True(time.GetThisTime() - before > TimeSpan.FromSeconds(0.4));
                List<string> texts = MapPlay.Texts(map);
                Assert.Contains("100", texts);
                Assert.Contains("敵襲来まで", texts);
                // The countdown shows whole seconds formatted with "##", so the expected text is
                // built the same way from the remaining time.
                Assert.Contains(((int)time.GetRestUFOTime().TotalSeconds).ToString("##"), texts);
                Assert.Contains("秒", texts);
                Assert.Contains("A", texts);
                Assert.Contains("Z", texts);
            }
        }

        [Fact]
        public void TheLogGetsTheWorldDumpEverySecond()
        {
            using (GameHarness h = new GameHarness())
            {
                MapPlay.Start(h);
                // 130 frames is about 2.2 s, enough for the dump to be written at least twice.
                h.Frames(130);
                string log = File.ReadAllText(h.Logger.GetLogFile());
                Assert.True(Regex.Matches(log, "==========PlanetManager==========\nNum = 2\n").Count >= 2);
                Assert.Contains("==========SoldierManager==========\nNum = 6\n", log);
            }
        }

        /// <summary>
        /// 火山 (木の生えない地面) の頂上のすぐ上
        /// </summary>
        private static Vector3 AboveTop(GroundBase inGround, float inHeight)
        {
            // The point is pushed outward along the direction from the origin through the ground's
            // position: with inHeight 0.5 it lies 6.5 units beyond that position, and with -1 it
            // lies 5 units beyond.
            return inGround.GetTrans() + Vector3.Normalize(inGround.GetTrans()) * (6 + inHeight);
        }

        [Fact]
        public void AnObjectIsListedOnlyUnderTheGroundItStandsOn()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierManager soldiers = MapPlay.Soldiers(map);
                GroundHitter hitter = GameHarness.Field<GroundHitter>(map, "m_Hitter");
                GroundBase volcano = hitter.GetGroundManager().Gets().OfType<FireMountain>().Single();
                SoldierObject onVolcano = soldiers.AddObject(AboveTop(volcano, 0.5f), 110, false);
                onVolcano.SetTrans(AboveTop(volcano, 0.5f));
                // Radius 56.5 puts this soldier just outside the land surface, which the last test
                // builds at radius 56.
                SoldierObject onLand = soldiers.AddObject(Vector3.Normalize(new Vector3(1, 1, 0)) * 56.5f, 110, false);
                Dictionary<GroundBase, List<SoldierObject>> found = new FinderOnGround<SoldierObject>(hitter, soldiers, hitter.GetGroundManager()).Find(TimeSpan.FromMilliseconds(16));
                // Single requires exactly one ground with IsTreeAdd true, and that ground is taken
                // as the land.
                List<SoldierObject> land = found[found.Keys.Single(g => g.IsTreeAdd())];
                Assert.Contains(onLand, land);
                Assert.DoesNotContain(onVolcano, land);
            }
        }

        [Fact]
        public void AMovedGroundIsHitWhereItNowStands()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                GroundHitter hitter = GameHarness.Field<GroundHitter>(map, "m_Hitter");
                GroundBase volcano = hitter.GetGroundManager().Gets().OfType<FireMountain>().Single();
                // The volcano keeps its distance from the origin but is turned to the (1,1,0)
                // direction.
                volcano.SetTrans(Vector3.Normalize(new Vector3(1, 1, 0)) * volcano.GetTrans().Length());
                // The segment runs from 1 above to 1 below the volcano's new top, so the volcano
                // is hit only if the hitter uses the moved position.
                Assert.Same(volcano, hitter.GroundHit(false, true, AboveTop(volcano, 1), AboveTop(volcano, -1)).GetObject());
            }
        }

        /// <summary>
        /// 歩く兵士は面の0.1上(重力処理の位置)から、中心との距離を保って一歩(16ms分)進む。進んだ先から中心への線分が
        /// 地面に当たらないと SoldierMoveTask が落ちる。陸(惑星と同じ中心の地面)の上では、一番きついのは三角形の面の足元から角へ真っ直ぐ上る一歩
        /// </summary>
        [Fact]
        public void AWalkersStepOnTheLandNeverEndsInsideIt()
        {
            GravityCreator gravity = new GravityCreator();
            Vector3[] v = new StaticModel("StaticModel/Ground/Normal").GetVertexes().Select(p => p * 56).ToArray();
            Triangles shell = new Triangles(v);
            // One step at 0.05 per millisecond over 16.67 ms is about 0.83 units of arc, and
            // dividing by the radius 56 gives the angle, about 0.0149 rad.
            float step = 0.05f * 16.67f / 56;
            for (int i = 0; i + 2 < v.Length; i += 3)
            {
                // Face normal of the triangle, flipped to point away from the center.
                Vector3 foot = Vector3.Normalize(Vector3.Cross(v[i + 1] - v[i], v[i + 2] - v[i]));
                foot = Vector3.Dot(foot, v[i]) < 0 ? -foot : foot;
                for (int k = 0; k < 3; k++)
                {
                    Vector3 corner = Vector3.Normalize(v[i + k]);
                    // Rotating the corner about corner × foot moves it toward the face's foot, and
                    // slerping this 1 rad rotation by t turns it by t radians.
                    Quaternion away = Quaternion.CreateFromAxisAngle(Vector3.Normalize(Vector3.Cross(corner, foot)), 1);
                    Vector3 start = Vector3.Transform(corner, Quaternion.Slerp(Quaternion.Identity, away, step + 0.0005f));
                    // The start lies one step plus 0.0005 rad from the corner and the end 0.0005
                    // rad from it, so the step climbs straight toward the corner without landing
                    // exactly on it.
                    Vector3 end = Vector3.Transform(corner, Quaternion.Slerp(Quaternion.Identity, away, 0.0005f));
                    // The resting height comes from dropping a segment from radius 80 to the
                    // center onto the shell and adding the gravity epsilon.
                    Vector3 rest = gravity.CalcAddEpsilon(shell.IntersetsSegment(start * 80, Vector3.Zero).GetHitTrans());
                    // At that same distance from the center, the end point's segment to the center
                    // must still hit the shell, which shows the end point is not inside it.
                    Assert.NotNull(shell.IntersetsSegment(end * rest.Length(), Vector3.Zero));
                }
            }
        }
    }
}
