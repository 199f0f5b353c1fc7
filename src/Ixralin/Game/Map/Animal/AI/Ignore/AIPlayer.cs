/*
 * Supplies a soldier AI that takes no automatic action. Action and every event hook have empty
 * bodies, GetPopNum returns 0, and GetCharacter reports PLAYER.
 */
using System;

using Microsoft.Xna.Framework;

using Ixralin.Game.Map.Time;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Genki;
using Ixralin.Game.Army.AI.Base;

namespace Ixralin.Game.Map.Animal.AI.Ignore
{
    public class AIPlayer : AIBase
    {
        // コンストラクタ
        public AIPlayer(SoldierBase inArmy)
            : base(inArmy)
        {
        }

        // 行動
        public override void Action(System.TimeSpan inGameTime, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        // 人口の重み
        public override float GetPopNum()
        {
            // Returns a constant zero whatever the soldier's state.
            return 0.0f;
        }

        // キャラクタ
        public override SoldierCharacter GetCharacter()
        {
            return SoldierCharacter.PLAYER;
        }

        // スタート時のノード探索
        public override void OnEnemyLemoveStartNode(GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        // 飢えた時
        public override void OnHungry(Vector3 inNearTree, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        // プレイヤーがそばにいた時
        public override void OnPlayerNear(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        // 探索ノードが変わった時
        public override void OnSearchNodeChange(GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }
    }
}
