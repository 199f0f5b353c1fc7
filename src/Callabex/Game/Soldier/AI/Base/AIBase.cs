/*
 * Base for soldier AI strategies. Event hooks default to doing nothing, and heading for a purpose
 * replaces the soldier's AI with an AIPurpose that keeps the current type.
 */
using System;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map;
using Callabex.Lib.Asset.Soldier;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Soldier.AI.Base
{
    public abstract class AIBase
    {
        public abstract AIType GetAIType();
        public virtual void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice){
        }
        public virtual void OnSearchNodeChange(SoldierObject inSoldier, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }
        public virtual void OnPlayerNear(SoldierObject inSoldier, SoldierObject inArmy, GroundHitter inHitter)
        {
        }
        public virtual void OnGotoPurpose(SoldierObject inSoldier, Vector3 inPurpose, AIPurpose.OnPurposeDel inPurposeDel)
        {
            // Passes this AI's type, the target and the callback on to the replacement AI.
            inSoldier.SetAI(new AIPurpose(inPurposeDel, GetAIType(), inPurpose));
        }
        public virtual void OnEnemyLemoveStartNode(SoldierObject inSoldier, SoldierObject inEnemy, GroundHitter inHitter)
        {
        }
        protected MyPickingResult GetPurposeTrans(SoldierObject inSoldier, Vector3 inTrans, GroundHitter inHitter)
        {
            // The soldier's flight flag is passed as the first argument of the ground probe.
            return inHitter.GroundHit(inSoldier.GetIsFly(), true, inTrans);
        }
        public string ToArmyStatus()
        {
            // Returns the runtime class name, for example AIDeath for a dying soldier.
            return GetType().Name;
        }
        public virtual float GetPopNum(SoldierObject inSoldier)
        {
            // Default weight of 1; AIDeath overrides it.
            return 1;
        }
    }
}
