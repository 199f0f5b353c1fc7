/*
 * Exercises soldier behaviour in a running map: player movement by arrow keys, mouse and gamepad
 * stick, the Strong and Weak AIs, stopping at the shore, death and respawn, power regeneration,
 * the UFO countdown, and bombing and eating trees. Most tests start a map through MapPlay, place
 * or adjust soldiers through SoldierManager, then advance frames with GameHarness while polling a
 * condition under a frame cap. The ground lies near radius 56 around the origin, with the pole on
 * +Y, so the helpers build points from a soldier's position or from a latitude. Camera, trees,
 * time and ground hitter are read from private map fields through GameHarness.Field.
 */
using System;
using System.Linq;
using Callabex.Game.Map;
using Callabex.Game.Map.Camera;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Task;
using Callabex.Game.Map.Tree;
using Callabex.Game.Soldier.AI.Strong;
using Callabex.Game.Soldier.AI.Weak;
using Callabex.Game.Time;
using Callabex.Lib.Asset.Soldier;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Graphics.Model3Ds;
using Xunit;

namespace Callabex.Tests
{
    [Collection("Game")]
    public class SoldierTests
    {
        /// <summary>
        /// 地面の上で inLength 横の位置
        /// </summary>
        private static Vector3 Beside(SoldierObject inSoldier, float inLength)
        {
            Vector3 pos = inSoldier.GetTrans();
            // The cross product of the position with the X axis is perpendicular to the position,
            // so the offset is sideways along the ground; for (45, 40, 0) the cross product is (0,
            // 0, −40), giving a step along −Z.
            return pos + Vector3.Normalize(Vector3.Cross(pos, Vector3.UnitX)) * inLength;
        }

        /// <summary>
        /// 毎秒の回復が済んだ直後まで進める（回復と死亡判定が同じフレームに重ならないように）
        /// </summary>
        private static void WaitRegene(GameHarness inHarness, SoldierObject inSoldier)
        {
            // Taking 10 power first leaves room to regenerate, so the loop below has a change to
            // wait for.
            inSoldier.AddPower(-10);
            int power = inSoldier.GetPower();
            // Runs frames until power changes, at most 80, so it returns on the frame right after
            // a regeneration tick.
            for (int i = 0; i < 80 && inSoldier.GetPower() == power; i++)
            {
                inHarness.Frames(1);
            }
        }

        [Fact]
        public void ArrowKeyMovesThePlayerAndTheCameraFollows()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                CameraManager camera = GameHarness.Field<CameraManager>(map, "m_Camera");
                SoldierObject player = MapPlay.Soldiers(map).GetPlayer();
                Vector3 start = player.GetTrans();
                Vector3 eye = camera.GetCameraView().GetEye();
                string window = GameHarness.Window();
                // Up is held for 40 frames and then released, with 2 more frames to let movement
                // stop.
                GameHarness.Xdo("keydown --window " + window + " Up");
                h.Frames(40);
                GameHarness.Xdo("keyup --window " + window + " Up");
                h.Frames(2);
                // 上キーは北極へ向かう
                Vector3 pole = new Vector3(0, 56, 0);
                // The player must end at least 4 units nearer the pole than it started.
                Assert.True(Vector3.Distance(player.GetTrans(), pole) < Vector3.Distance(start, pole) - 4);
                Assert.True(Vector3.Distance(eye, camera.GetCameraView().GetEye()) > 1);
                // With an identity world matrix this gives screen coordinates; the ranges expect
                // the player inside an 800×600 view and between near and far depth, so the camera
                // has kept the player in sight.
                Vector3 screen = map.Graphics().Projection(player.GetTrans(), Matrix.Identity);
                Assert.InRange(screen.X, 0, 800);
                Assert.InRange(screen.Y, 0, 600);
                Assert.InRange(screen.Z, 0, 1);
            }
        }

        [Fact]
        public void ArrowKeyMovesAFlyingPlayerOverTheSouthernHemisphere()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Soldiers(map).GetPlayer();
                // Flying is set before moving to (30, −55, 0), a point below the equator.
                player.SetIsFly(true);
                player.SetTrans(new Vector3(30, -55, 0));
                h.Frames(2);
                Vector3 start = player.GetTrans();
                string window = GameHarness.Window();
                GameHarness.Xdo("keydown --window " + window + " Up");
                h.Frames(40);
                GameHarness.Xdo("keyup --window " + window + " Up");
                h.Frames(2);
                // 南半球では上キーが南極の目印 (Y軸の上) へ向かう
                Assert.True(player.GetTrans().X < start.X - 4);
            }
        }

        [Fact]
        public void TheLeftStickAloneMovesThePlayer()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Player(map);
                Vector3 start = player.GetTrans();
                // Writes a state directly into joystick 0: left stick fully up and nothing else
                // pressed.
                map.Device().XInput().GetJoy(0).Update(new GamePadState(new GamePadThumbSticks(new Vector2(0, 1), Vector2.Zero),
                    new GamePadTriggers(), new GamePadButtons(), new GamePadDPad()));
                // Runs the map's PlayerMoveTask once with 160 ms instead of running frames;
                // Single() fails the test if that task is missing or duplicated.
                map.GetChildren().OfType<PlayerMoveTask>().Single().Action(TimeSpan.FromMilliseconds(160), map.Device());
                Assert.True(Vector3.Distance(start, player.GetTrans()) > 1);
            }
        }

        [Fact]
        public void HeldLeftClickOnTheGroundSetsTheTargetThePlayerWalksTo()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierObject player = MapPlay.Soldiers(map).GetPlayer();
                // 北極の向こう側（遠いので数フレームでは着かない）
                Vector3 target = Vector3.Normalize(player.GetTrans() * new Vector3(-1, 1, -1)) * 56;
                Vector3 screen = map.Graphics().Projection(target, Matrix.Identity);
                GameHarness.Xdo("mousemove --window " + GameHarness.Window() + " " + (int)screen.X + " " + (int)screen.Y);
                h.Frames(2);
                // The button stays down for three frames, so the click counts as held, as the test
                // name says.
                GameHarness.Xdo("mousedown 1");
                h.Frames(3);
                GameHarness.Xdo("mouseup 1");
                h.Frames(1);
                // The purpose must be within 1.5 of the target, and the SelectGround marker must
                // be among the drawn 3D models.
                Assert.True(Vector3.Distance(player.GetPurposeTrans().Value, target) < 1.5f);
                Assert.Contains(map.Device().Batch().GetDraw3Ds(), d => d is DrawStaticModel m && m.GetModelName() == "StaticModel/Object/SelectGround");
                float distance = Vector3.Distance(player.GetTrans(), target);
                h.Frames(4);
                // Four more frames must bring the player more than 2 units nearer the target.
                Assert.True(Vector3.Distance(player.GetTrans(), target) < distance - 2);
            }
        }

        [Fact]
        public void AStrongSoldierChasesANearEnemyAndAWeakOneFlees()
        {
            using (GameHarness h = new GameHarness())
            {
                SoldierManager soldiers = MapPlay.Soldiers(MapPlay.Start(h));
                SoldierObject strong = soldiers.Find(101);
                SoldierObject weak = soldiers.Find(102);
                strong.SetAI(AIType.Strong);
                // Purposes are cleared so that the targets checked below come from the AIs alone.
                strong.SetPurposeTrans(null);
                weak.SetAI(AIType.Weak);
                weak.SetPurposeTrans(null);
                // Each new soldier of kind 110 starts exactly 2.5 units from its neighbour,
                // because Beside moves along the tangent.
                SoldierObject chased = soldiers.AddObject(Beside(strong, 2.5f), 110, false);
                SoldierObject feared = soldiers.AddObject(Beside(weak, 2.5f), 110, false);
                h.Frames(1);
                Assert.IsType<AIStrongStrong>(strong.GetThisAI());
                // After one frame the strong soldier's AI is AIStrongStrong, and the two are
                // closer than the starting 2.5.
                Assert.True(Vector3.Distance(strong.GetTrans(), chased.GetTrans()) < 2);
                Assert.IsType<AIWeakWeak>(weak.GetThisAI());
                // The weak soldier's purpose lies farther from the nearby soldier than the weak
                // soldier does now, so it points away from it.
                Assert.True(Vector3.Distance(weak.GetPurposeTrans().Value, feared.GetTrans()) > Vector3.Distance(weak.GetTrans(), feared.GetTrans()));
            }
        }

        /// <summary>
        /// 陸は北極まわり63度まで: +X 側の緯度30度は岸の近く、緯度10度は海
        /// </summary>
        private static Vector3 AtLatitude(float inDegree, float inRadius)
        {
            float r = MathHelper.ToRadians(inDegree);
            // A point in the XY plane at inDegree above the XZ equator plane; for 30° and radius
            // 57 that is about (49.4, 28.5, 0). By the summary's figure, land ending 63° from the
            // pole means the shore is at latitude 90 − 63 = 27°.
            return new Vector3((float)Math.Cos(r), (float)Math.Sin(r), 0) * inRadius;
        }

        [Fact]
        public void AWalkerSentOverTheSeaStopsAtTheShore()
        {
            using (GameHarness h = new GameHarness())
            {
                SoldierManager soldiers = MapPlay.Soldiers(MapPlay.Start(h));
                SoldierObject bomb = soldiers.AddObject(AtLatitude(30, 57), 110, false);
                h.Frames(5);
                // The target at 10° lies over the sea.
                bomb.SetPurposeTrans(AtLatitude(10, 56));
                h.Frames(60);
                // After 60 frames the soldier must still exist; it stops rather than being lost.
                Assert.False(bomb.IsDestoroy());
                // The latitude is asin of the normalized Y; the range 26.5°–28° brackets the 27°
                // shore.
                Assert.InRange(MathHelper.ToDegrees((float)Math.Asin(Vector3.Normalize(bomb.GetTrans()).Y)), 26.5f, 28f);
            }
        }

        [Fact]
        public void AWeakSoldierWhoseFleePointIsOverTheSeaKeepsItsTarget()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierManager soldiers = MapPlay.Soldiers(map);
                SoldierObject weak = soldiers.AddObject(AtLatitude(32, 57), 102, false);
                // The enemy is north of the weak soldier (40° against 32°), so a flee point lies
                // south toward the sea past 27°.
                SoldierObject enemy = soldiers.AddObject(AtLatitude(40, 57), 110, true);
                h.Frames(2);
                weak.SetPurposeTrans(null);
                // The AI is built directly with this enemy and the map's GroundHitter; the purpose
                // stays null, so no flee target over the sea is set.
                weak.SetAI(new AIWeakWeak(weak, enemy, GameHarness.Field<GroundHitter>(map, "m_Hitter")));
                Assert.Null(weak.GetPurposeTrans());
            }
        }

        [Fact]
        public void AFriendAtZeroPowerRespawnsAtItsStartAndAnEnemyIsRemoved()
        {
            using (GameHarness h = new GameHarness())
            {
                SoldierManager soldiers = MapPlay.Soldiers(MapPlay.Start(h));
                SoldierObject friend = soldiers.Find(101);
                SoldierObject enemy = soldiers.AddObject(new Vector3(45, 40, 0), 110, false);
                // WaitRegene lines up the frame so the death check below does not coincide with a
                // regeneration tick.
                WaitRegene(h, friend);
                friend.AddPower(-200);
                enemy.AddPower(-200);
                h.Frames(1);
                // One frame after dropping below zero, the friend is back at 100 power and within
                // 1.5 of its start, while the enemy is destroyed and removed from Gets().
                Assert.Equal(100, friend.GetPower());
                Assert.True(Vector3.Distance(friend.GetTrans(), friend.GetStartTrans()) < 1.5f);
                Assert.True(enemy.IsDestoroy());
                Assert.DoesNotContain(enemy, soldiers.Gets());
            }
        }

        [Fact]
        public void PowerRegeneratesThreeEachSecond()
        {
            using (GameHarness h = new GameHarness())
            {
                SoldierObject player = MapPlay.Soldiers(MapPlay.Start(h)).GetPlayer();
                // The loop waits while power is 50, so this test relies on the player starting at
                // 100.
                player.AddPower(-50);
                for (int i = 0; i < 80 && player.GetPower() == 50; i++)
                {
                    h.Frames(1);
                }
                // The loop stops on the first frame where power changes, so 53 means one tick
                // added exactly 3.
                Assert.Equal(53, player.GetPower());
            }
        }

        [Fact]
        public void AUfoComesWhenTheRaidCountdownEnds()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                TimeManager time = GameHarness.Field<TimeManager>(map, "m_TimeManager");
                SoldierManager soldiers = MapPlay.Soldiers(map);
                TimeSpan rest = time.GetRestUFOTime();
                // rest is read before each frame, so when soldier 1111 appears it holds the last
                // value seen before the spawn, at most 400 frames later.
                for (int i = 0; i < 400 && soldiers.Find(1111) == null; i++)
                {
                    rest = time.GetRestUFOTime();
                    h.Frames(1);
                }
                SoldierObject ufo = soldiers.Find(1111);
                // That last value must be under 0.5 s, so the UFO arrives as the countdown ends.
                Assert.True(rest < TimeSpan.FromSeconds(0.5));
                Assert.True(ufo.GetIsFly());
                Assert.False(ufo.GetIsFriend());
                // After the spawn, the countdown has restarted above 4 s.
                Assert.True(time.GetRestUFOTime() > TimeSpan.FromSeconds(4));
            }
        }

        [Fact]
        public void AFlyingEnemySentToATreeDropsABombThere()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierManager soldiers = MapPlay.Soldiers(map);
                SoldierObject ufo = soldiers.AddObject(new Vector3(40, 50, 0), 1111, false);
                h.Frames(1);
                // The tree sits at radius 56.5 along the UFO's direction, straight below it.
                TreeObject tree = GameHarness.Field<TreeManager>(map, "m_Tree").AddObject(Vector3.Normalize(ufo.GetTrans()) * 56.5f);
                h.Frames(1);
                // 10秒ごとの見回りをその場で一回
                map.GetChildren().OfType<CheckEatTreeTask>().Single().Action(TimeSpan.FromSeconds(10), map.Device());
                // Waits up to 60 frames for a soldier with id 110 to appear.
                for (int i = 0; i < 60 && soldiers.Find(110) == null; i++)
                {
                    h.Frames(1);
                }
                SoldierObject bomb = soldiers.Find(110);
                Assert.False(bomb.GetIsFriend());
                // That new soldier must be non-friend, within 1 of the tree, and the UFO's AI must
                // have become AIWeakStop.
                Assert.True(Vector3.Distance(bomb.GetTrans(), tree.GetTrans()) < 1);
                Assert.IsType<AIWeakStop>(ufo.GetThisAI());
            }
        }

        [Fact]
        public void ASoldierLowOnPowerEatsATreeItTouchesButThePlayerDoesNot()
        {
            using (GameHarness h = new GameHarness())
            {
                MapObject map = MapPlay.Start(h);
                SoldierManager soldiers = MapPlay.Soldiers(map);
                TreeManager trees = GameHarness.Field<TreeManager>(map, "m_Tree");
                SoldierObject bomb = soldiers.AddObject(new Vector3(45, 40, 0), 110, false);
                h.Frames(1);
                // Both soldiers lose 50 power and get a tree at their own position, so both touch
                // a tree while low.
                bomb.AddPower(-50);
                TreeObject eaten = trees.AddObject(bomb.GetTrans());
                SoldierObject player = soldiers.GetPlayer();
                player.AddPower(-50);
                TreeObject kept = trees.AddObject(player.GetTrans());
                // Runs up to 80 frames until the bomb's tree is destroyed.
                for (int i = 0; i < 80 && !eaten.IsDestoroy(); i++)
                {
                    h.Frames(1);
                }
                Assert.True(eaten.IsDestoroy());
                // Eating must bring the bomb back within 10 of its max power, while the player's
                // tree stays untouched.
                Assert.True(bomb.GetPower() >= bomb.GetMaxPower() - 10);
                Assert.False(kept.IsDestoroy());
            }
        }

        [Fact]
        public void AMartianEatsAnAnimalItTouches()
        {
            using (GameHarness h = new GameHarness())
            {
                SoldierManager soldiers = MapPlay.Soldiers(MapPlay.Start(h));
                SoldierObject strong = soldiers.Find(3);
                SoldierObject weak = soldiers.Find(102);
                strong.AddPower(-50);
                for (int i = 0; i < 80 && !weak.IsDestoroy(); i++)
                {
                    // The weak soldier is put 0.5 beside the strong one again each frame, so they
                    // keep touching whatever the AIs do.
                    weak.SetTrans(Beside(strong, 0.5f));
                    h.Frames(1);
                }
                Assert.True(weak.IsDestoroy());
                Assert.False(strong.IsDestoroy());
                // The strong soldier survives and is back at exactly its max power after eating.
                Assert.Equal(strong.GetMaxPower(), strong.GetPower());
            }
        }
    }
}
