/*
 * Runs the live map after Game start to check trees, fire, weather, clouds, bullets and the
 * volcano. The nested Map helper starts the game, pulls each manager out of the map's private
 * fields and sets the time scale, so the frame windows in each test assume that speed. Tests then
 * act through the player's items, keys or manager calls and poll with FramesUntil, asserting the
 * frame count falls in a range. The last test drives a tornado step on its own, without a game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Game.Map.Bullet;
using Callabex.Game.Map.Cloud;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Tree.TreeStates;
using Callabex.Game.Map.Utils;
using Callabex.Game.Map.Weather;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Callabex.Tests
{
    /// <summary>
    /// 木、火、天気、雲、弾、火山: the running map 0 after Game start
    /// </summary>
    [Collection("Game")]
    public class NatureTests
    {
        /// <summary>
        /// Holds the started map and its managers, read once so each test works on the same
        /// instances.
        /// </summary>
        private class Map
        {
            public GameHarness H;
            public MapObject Object;
            public SoldierManager Soldiers;
            public TreeManager Trees;
            public CloudManager Clouds;
            public BulletManager Bullets;
            public WetherManager Weathers;
            public GroundHitter Hitter;

            public Map(GameHarness inHarness, float inTimeScale)
            {
                H = inHarness;
                // Start must come first, because every manager below is read from the map it
                // returns.
                Object = MapPlay.Start(H);
                Soldiers = MapPlay.Soldiers(Object);
                Trees = GameHarness.Field<TreeManager>(Object, "m_Tree");
                Clouds = GameHarness.Field<CloudManager>(Object, "m_Cloud");
                Bullets = GameHarness.Field<BulletManager>(Object, "m_Bullet");
                Weathers = GameHarness.Field<WetherManager>(Object, "m_Weather");
                Hitter = GameHarness.Field<GroundHitter>(Object, "m_Hitter");
                // A scale above 1 makes each frame cover more game time, which shortens the waits
                // counted in frames.
                GameHarness.Field<Callabex.Game.Time.TimeManager>(Object, "m_TimeManager").SetTimeScale(inTimeScale);
            }

            public SoldierObject Player()
            {
                return Soldiers.GetPlayer();
            }

            /// <summary>
            /// The player uses one of the items it holds, as its item slot does.
            /// </summary>
            public void Use(int inItemID)
            {
                // First throws if the player holds no item with that ID, which fails the test.
                ItemObjectBase item = Player().Item().Gets().First(i => i.GetItemID() == inItemID);
                // The device gathers the map's own managers, so the item acts on the running
                // world.
                item.ItemUseAction(Player(), new ItemUseDevice(Soldiers, Trees, Weathers,
                    GameHarness.Field<Callabex.Game.Map.Camera.CameraManager>(Object, "m_Camera"), Hitter,
                    GameHarness.Field<Callabex.Game.Map.Build.BuildManager>(Object, "m_Build")));
            }

            /// <summary>
            /// The player plants a tree (ItemTreeAdd) and the tree comes to rest.
            /// </summary>
            public TreeObject Plant()
            {
                Use(8);
                // Two frames let the planted tree settle; the newest tree is taken to be the last
                // one in the list.
                H.Frames(2);
                return Trees.Get(Trees.Count() - 1);
            }

            public int FramesUntil(Func<bool> inDone, int inMax)
            {
                // Checks before each frame and returns how many frames ran, 0 if the condition
                // already holds; after inMax frames the last state is not checked, so a change on
                // the final frame still gives -1.
                for (int i = 0; i < inMax; i++)
                {
                    if (inDone()) return i;
                    H.Frames(1);
                }
                return -1;
            }
        }

        [Fact]
        public void CloudsComeUpToFiveMoveOverThePlanetAndRainOnACycle()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 4);
                // Clouds appear over time, so the test first waits up to 60 frames for one.
                Assert.NotEqual(-1, m.FramesUntil(() => m.Clouds.Count() > 0, 60));
                CloudObject first = m.Clouds.Get(0);
                Dictionary<CloudObject, Vector3> starts = new Dictionary<CloudObject, Vector3>();
                string rain = "";
                for (int i = 0; i < 300 && !rain.EndsWith("-+-"); i++)
                {
                    h.Frames(1);
                    string now = GameHarness.Field<object>(first, "m_Wether") is RainObjects ? "+" : "-";
                    // Only changes are appended, so "-+-" means dry, raining, then dry again, and
                    // the loop stops there.
                    if (!rain.EndsWith(now)) rain += now;
                    Assert.True(m.Clouds.Count() <= 5);
                    // TryAdd keeps each cloud's first seen position, used below to show that some
                    // cloud moved.
                    foreach (CloudObject c in m.Clouds.Gets()) starts.TryAdd(c, c.GetTrans());
                }
                // 5秒待って5秒雨、また待つ
                Assert.Equal("-+-", rain);
                Assert.Equal(5, m.Clouds.Count());
                Assert.Contains(m.Clouds.Gets(), c => Vector3.Distance(starts[c], c.GetTrans()) > 5);
                // Every cloud must stay between 65 and 80 from the earth's centre.
                Assert.All(m.Clouds.Gets(), c => Assert.InRange(Vector3.Distance(c.GetTrans(), m.Hitter.GetEarthCenter()), 65f, 80f));
            }
        }

        [Fact]
        public void GravityBringsObjectsDownOntoTheGroundAndKeepsThemThere()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                Vector3 spot = m.Player().GetTrans() + new Vector3(0.5f, 0, 6);
                // 6 上から落ちる木と、地面に置かれる爆弾 (CheckEatTreeTask が落とす兵士)
                TreeObject tree = m.Trees.AddObject(m.Hitter.CalcAddPos(spot, 6));
                SoldierObject bomb = m.Soldiers.AddObject(spot + new Vector3(3, 0, 0), 110, false);
                // After 40 frames, neither object is destroyed and each rests within 0.5 of the
                // ground found under it.
                h.Frames(40);
                foreach (Callabex.Game.Map.Base.GroundItemBase o in new Callabex.Game.Map.Base.GroundItemBase[] { tree, bomb })
                {
                    Assert.False(o.IsDestoroy());
                    MyPickingResult ground = m.Hitter.GroundHit(false, true, o.GetTrans());
                    Assert.InRange(Vector3.Distance(ground.GetHitTrans(), o.GetTrans()), 0f, 0.5f);
                }
            }
        }

        [Fact]
        public void ATreeNotYetOnTheGroundStandsUpright()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                Vector3 spot = new Vector3(0, 30, 40);
                // Built directly, not through the manager, so it has not yet touched ground; its
                // normal must point along the spot's direction from the origin.
                TreeObject tree = new TreeObject(m.Object.Device(), spot, m.Hitter);
                Assert.True(Vector3.Distance(Vector3.Normalize(spot), tree.GetNormal()) < 1e-3f);
            }
        }

        [Fact]
        public void TheVolcanoEruptsAtStartAndSetsANearTreeBurning()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 2);
                // プレイヤーは火山の斜面から始まり、その場に木を植える
                TreeObject tree = m.Plant();
                // 3秒ごとの噴火: 2倍速で 90 フレームほど
                int frames = m.FramesUntil(() => tree.GetTreeState() == TreeState.FIRED, 200);
                // At double speed, the first eruption should set the tree on fire between 60 and
                // 130 frames.
                Assert.InRange(frames, 60, 130);
                // 10秒で噴火は終わる
                h.Frames(250);
                TreeObject late = m.Plant();
                // A tree planted after the eruptions stop must stay normal for 120 frames.
                h.Frames(120);
                Assert.Equal(TreeState.NORMAL, late.GetTreeState());
            }
        }

        [Fact]
        public void RainPutsOutABurningTree()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                TreeObject tree = m.Plant();
                tree.OnFire();
                Assert.Equal(TreeState.FIRED, tree.GetTreeState());
                // Burning also swaps the shadow model to the fired one.
                Assert.Equal("StaticModel/Object/TreeFired", GameHarness.Field<Ralbetro.Xna.Graphics.Model3Ds.DrawStaticModel>(tree, "m_ShadowModel").GetModelName());
                // 石は火を消さない
                m.Use(10);
                Assert.Equal(-1, m.FramesUntil(() => tree.GetTreeState() != TreeState.FIRED, 10));
                m.Use(1);
                // Item 1 must bring the tree back to normal within 10 frames.
                Assert.NotEqual(-1, m.FramesUntil(() => tree.GetTreeState() == TreeState.NORMAL, 10));
            }
        }

        [Fact]
        public void FireCheckerSendsTheNearestFriendToABurningTreeAndPlaysItsScene()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                Vector3 spot = m.Player().GetTrans() + new Vector3(0, 0, -6);
                TreeObject tree = m.Trees.AddObject(spot);
                // Friend 101 stands 0.5 from the tree, nearer than the player 6 away, and two
                // frames pass before the fire so both are in place.
                SoldierObject friend = m.Soldiers.AddObject(spot + new Vector3(0.5f, 0, 0), 101, true);
                h.Frames(2);
                tree.OnFire();
                Callabex.Game.Map.Scene.ScenePlayer scenes = GameHarness.Field<Callabex.Game.Map.Scene.ScenePlayer>(m.Object, "m_Player");
                // Waits up to 70 frames for the scene player's queue to gain a scene, which must
                // be the friend's on-fire scene.
                Assert.NotEqual(-1, m.FramesUntil(() => GameHarness.Field<System.Collections.ICollection>(scenes, "m_Scenes").Count != 0, 70));
                Assert.Equal(friend.GetOnFiredSceneID(), scenes.PeekScene().GetSceneID());
                // 着いた仲間は雨を持たされ、その雨で火が消える（木の弾で腹が減っていれば、その前に木を食べてしまう: SoldierEatTreeTask）
                Assert.NotEqual(-1, m.FramesUntil(() => tree.GetTreeState() == TreeState.NORMAL || tree.IsDestoroy(), 60));
                Assert.IsType<RainObjects>(friend.GetWether());
            }
        }

        [Fact]
        public void ATreeLeftBurningDies()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 4);
                // 一番近い仲間はプレイヤー: 目的地を無視するので火は残る
                TreeObject tree = m.Plant();
                tree.OnFire();
                // 10秒 (4倍速で約150フレーム) で死ぬ
                Assert.InRange(m.FramesUntil(() => tree.IsDestoroy(), 250), 120, 180);
                // A dead tree is also removed from the manager's list.
                Assert.DoesNotContain(tree, m.Trees.Gets());
            }
        }

        [Fact]
        public void ATornadoCarriesATreeOff()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                TreeObject tree = m.Plant();
                Vector3 planted = tree.GetTrans();
                // Z: the desktop's tornado slot
                h.Key(Keys.Z);
                // Within 10 frames the tree enters the tornado state; after 20 more it has moved
                // more than 2, and within 80 it is destroyed.
                Assert.NotEqual(-1, m.FramesUntil(() => tree.GetTreeState() == TreeState.TORNADE, 10));
                h.Frames(20);
                Assert.True(Vector3.Distance(planted, tree.GetTrans()) > 2);
                Assert.NotEqual(-1, m.FramesUntil(() => tree.IsDestoroy(), 80));
            }
        }

        [Fact]
        public void EverySecondATreeShootsTheNearestFriendAndAHitCostsTenPower()
        {
            using (GameHarness h = new GameHarness())
            {
                Map m = new Map(h, 1);
                SoldierObject player = m.Player();
                // 5 離れた木: 一番近い仲間はプレイヤー
                m.Trees.AddObject(player.GetTrans() + new Vector3(0, 0, 5));
                // The tree shoots about once a second, so a bullet should appear within 80 frames.
                Assert.NotEqual(-1, m.FramesUntil(() => m.Bullets.Count() > 0, 80));
                BulletObject bullet = m.Bullets.Get(0);
                // Power is read once the bullet exists, so a loss of exactly 10 means this one
                // bullet hit.
                int power = player.GetPower();
                Assert.NotEqual(-1, m.FramesUntil(() => bullet.IsDestoroy(), 30));
                Assert.Equal(power - 10, player.GetPower());
            }
        }

        [Fact]
        public void ATornadoStepCarriesAlongItsPathAndEndsAfterOneSecond()
        {
            // Used directly with no game: each call adds its time span and returns the next
            // position, or null once one second has passed.
            TornadeAction action = new TornadeAction(Matrix.CreateTranslation(5, 0, 0));
            Vector3? half = action.Action(TimeSpan.FromMilliseconds(500), Vector3.Zero);
            // 終点は (10,10,10) を Y 軸まわりに回したもの: 半分で高さ 5、水平 √50
            Assert.Equal(5f, half.Value.Y, 3);
            Assert.Equal((float)Math.Sqrt(50), new Vector2(half.Value.X, half.Value.Z).Length(), 3);
            // 500 + 400 = 900 ms is still inside the second; adding 200 makes 1100 ms, so the
            // action ends even though the position passed is the same.
            Assert.NotNull(action.Action(TimeSpan.FromMilliseconds(400), half.Value));
            Assert.Null(action.Action(TimeSpan.FromMilliseconds(200), half.Value));
        }
    }
}
