/*
 * The player-controlled soldier: it keeps SoldierBase's construction unchanged, supplies an
 * AIPlayer bound to itself as the default AI, and overrides AIAction with an empty body so that
 * hook does nothing for the player.
 */
using System;
using System.Collections.Generic;
using Ixralin.Game.Map.Animal.AI.Ignore;
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map.Animal.EnemyStates.Bosses.Nightmare;
using Ixralin.Game.Map.Animal.EnemyStates.Walker.WatchWalker;
using Ixralin.Game.Map.Animal.EnemyStates.Walker.LargeWalker;
using Ixralin.Game.Map.Animal.EnemyStates.Walker.ISoldierWalk;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Tree;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Models.Maths;
using Ralbetro.CBase;
using Ixralin.Game.Map.Soldier;


namespace Ixralin.Game.Map.Animal
{
    public class PlayerObject : SoldierBase
    {
        public PlayerObject(GameDevice inInit,GroundHitter inCretor, int inSoldierID, Vector3 inTrans) :
            base(inInit,inCretor,inSoldierID, inTrans)
        {
        }

        /// <summary>
        /// Supplies an AIPlayer tied to this soldier as the default AI.
        /// </summary>
        protected override AIBase CreateDefaultAI()
        {
            return new AIPlayer(this);
        }

        /// <summary>
        /// Empty: the trees, soldiers, manager and hitter passed on each call are ignored for the
        /// player.
        /// </summary>
        public override void AIAction(TimeSpan inTime, List<TreeObject> inTrees, List<SoldierBase> inSoldiers, 
            SoldierManager inSoldier,
            GroundHitter inHitter)
        {
        }
    }
}
