/*
 * A soldier whose AI starts as AIStrongStop and switches to AIStrongTornade when OnTornade is
 * called. Each AIAction call first tells the AI when its start node is outside. Every three
 * seconds it also looks for a nearby soldier and passes that soldier's position to the AI as a
 * hunger target. It then always runs the current AI's Action, so both notifications come before
 * Action in the same call.
 */
using System;
using System.Collections.Generic;
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Army.AI.Ignore;
using Ixralin.Game.Army.AI.Strong;
using Ixralin.Game.Army.Task;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Tree;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;

namespace Ixralin.Game.Map.Animal
{
    public class MartianObject : SoldierBase
    {
        TimeIntervalChecker m_Interval;

        public MartianObject(GameDevice inInit, 
                             GroundHitter inCretor,
                             int inSoldierID,
                             Vector3 inTrans)
            : base(inInit, inCretor, inSoldierID, inTrans)
        {
            // Spaces the nearby-soldier search in AIAction to a three-second interval of the time
            // passed in.
            m_Interval = new TimeIntervalChecker(new TimeSpan(0, 0, 3));
        }

        protected override AIBase CreateDefaultAI()
        {
            return new AIStrongStop(this);
        }

        public override void OnTornade()
        {
            // This is an exact type check, so a tornado AI that is already running, along with its
            // progress, is not replaced.
            if(GetThisAI().GetType() != typeof(AIStrongTornade))
            {
                SetAI(new AIStrongTornade(this));
            }
        }

        public override void AIAction(TimeSpan inTime,
                                      List<TreeObject> inTrees,
                                      List<SoldierBase> inSoldiers,
                                      SoldierManager inSoldier,
                                      GroundHitter inHitter)
        {
            var player = AIActionTask.GetNearPlayer(inSoldier, this);

            if (AIActionTask.IsStartNodeOutside(this))
            {
                GetThisAI().OnEnemyLemoveStartNode(inHitter, inSoldier);
            }

            if (m_Interval.Action(inTime))
            {
                var target = AIActionTask.FindNearSoldiers(inTime, this, inSoldiers);
                if (target != null)
                {
                    GetThisAI().OnHungry(target.GetTrans(), inHitter, inSoldier);
                }
            }
            GetThisAI().Action(inTime, inHitter, inSoldier);
        }
    }
}
