/*
 * Animal soldier whose default AI is a weak stop, switching to a weak tornado AI when OnTornade
 * fires. Each AIAction pass checks, in order, for a nearby player, for being outside its start
 * node, and for HP below half. It fires the matching hook on its current AI and finally runs that
 * AI's Action. GetThisAI is fetched afresh for each call, so a hook that changes the AI affects
 * the calls after it.
 */
using System;
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Army.AI.Ignore;
using Ixralin.Game.Army.AI.Weak;
using Ixralin.Game.Army.Task;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Tree;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ixralin.Game.Map.Animal
{    
    /// <summary>
    /// アニマルを管理するクラス
    /// </summary>
    public partial class AnimalObject : SoldierBase
    {        
        public AnimalObject(
            GameDevice inInit, 
            GroundHitter inCretor, 
            int inSoldierID, 
            Vector3 inTrans)
            : base(inInit, inCretor, inSoldierID, inTrans)
        {
        }

        protected override AIBase CreateDefaultAI()
        {
            return new AIWeakStop(this);
        }

        public override void OnTornade()
        {
            SetAI(new AIWeakTornade(this));
        }

        public override void AIAction(
            TimeSpan inTime,
            System.Collections.Generic.List<TreeObject> inTrees,
            System.Collections.Generic.List<SoldierBase> inSoldiers,
            SoldierManager inSoldier,
            GroundHitter inHitter)
        {
            var near = AIActionTask.GetNearPlayer(inSoldier, this);
            if(near != null)
            {
                GetThisAI().OnPlayerNear(near, inHitter, inSoldier);
            }

            if (AIActionTask.IsStartNodeOutside(this))
            {
                GetThisAI().OnEnemyLemoveStartNode(inHitter, inSoldier);
            }

            // The hunger threshold is strictly below half: with a max HP of 100, an HP of 49
            // searches for a plant but 50 does not.
            if (GetThisHP() < GetMaxHP() / 2.0f)
            {
                var near_tree = AIActionTask.FindNearPlant(inTime, this, inTrees);
                // If no plant is found, no OnHungry call is made this pass.
                if (near_tree != null)
                {
                    GetThisAI().OnHungry(near_tree.GetTrans(), inHitter, inSoldier);
                }
            }

            GetThisAI().Action(inTime, inHitter, inSoldier);
        }
    }
}
