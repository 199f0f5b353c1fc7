/*
 * Stop state for STRONG soldiers: once the base timer expires the soldier switches to
 * AIStrongWalk, and when the player comes near it switches to AIStrongStrong.
 */
using System;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Game.Soldier.AI.Weak;

namespace Callabex.Game.Soldier.AI.Strong
{
    #region -- AIStrongStop --
    public class AIStrongStop : AIStopBase
    {
        #region -- 変数 --
        #endregion

        #region -- 公開関数 --
        public AIStrongStop()
        {
        }
        public override AIType GetAIType()
        {
            return AIType.STRONG;
        }
        protected override void OnTimerEnd(SoldierObject inSoldier, GroundHitter inHitter)
        {
            // Builds the walk state from the soldier and the ground hitter passed down by the base
            // Action.
            inSoldier.SetAI(new AIStrongWalk(inSoldier, inHitter));
        }
        public override void OnPlayerNear(SoldierObject inSoldier, SoldierObject inTarget, GroundHitter inHitter)
        {
            inSoldier.SetAI(new AIStrongStrong(inSoldier, inTarget));
        }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice)
        {
            // Adds nothing to the base countdown, which is what triggers OnTimerEnd.
            base.Action(inSoldier, inGameTime, inDevice);
        }
        #endregion
    }
    #endregion
}
