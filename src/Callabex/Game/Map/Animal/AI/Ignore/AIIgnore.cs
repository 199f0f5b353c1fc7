/*
 * Gives a soldier the IGNORE AI type, under which it does nothing. Every event hook and the
 * per-tick Action have empty bodies, and GetPopNum reports 0 for any soldier. Giving a soldier
 * this AI therefore stops it from moving toward goals, reacting to the player or enemies, or
 * responding to search-node changes.
 */
using System;
using System.Diagnostics.Contracts;
using Callabex.Game.Soldier.AI.Base;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Lib.Asset.Map;
using Callabex.Game.Map.Soldier;


namespace Callabex.Game.Map.Animal.AI.Ignore {
    /// <summary>
    /// 無視Soldierをコントロールする。
    /// </summary>
    public class AIIgnore : AIBase {
        public AIIgnore() {
        }

        public override AIType GetAIType() {
            return AIType.IGNORE;
        }

        /// <summary>
        /// Empty, so a soldier with this AI takes no action on any tick.
        /// </summary>
        public override void Action(SoldierObject inSoldier, System.TimeSpan inGameTime, AIDevice inDevice) {
        }

        /// <summary>
        /// Returns 0 whatever soldier is passed in.
        /// </summary>
        public override float GetPopNum(SoldierObject inSoldier) {
            return 0f;
        }

        public override void OnEnemyLemoveStartNode(SoldierObject inSoldier, SoldierObject inEnemy,GroundHitter inHitter) {
        }

        public override void OnPlayerNear(SoldierObject inSoldier, SoldierObject inEnemy, GroundHitter inHitter) {
        }

        public override void OnGotoPurpose(SoldierObject inSoldier,
            Vector3 inPurpose, Callabex.Game.Soldier.AI.Base.AIPurpose.OnPurposeDel inPurposeDel) {
        }

        public override void OnSearchNodeChange(SoldierObject inSoldier, GroundHitter inHitter, SoldierManager inSoldierManager) {
        }
    }
}
