/*
 * Stop state for WEAK soldiers: the base timer's expiry switches to AIWeakWalk, and a nearby
 * player switches to AIWeakWeak with the player as its target.
 */
using Callabex.Lib.Asset.Soldier;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Game.Soldier.AI.Strong;

namespace Callabex.Game.Soldier.AI.Weak
{
    #region -- AIWeakStop --
    public class AIWeakStop : AIStopBase
    {
        #region -- 公開関数 --
        public AIWeakStop()
        {
        }
        public override AIType GetAIType()
        {
            return AIType.WEAK;
        }
        protected override void OnTimerEnd(SoldierObject inSoldier, GroundHitter inHitter)
        {
            // Unlike the strong variant, both new states here also receive the ground hitter.
            inSoldier.SetAI(new AIWeakWalk(inSoldier, inHitter));
        }
        public override void OnPlayerNear(SoldierObject inSoldier, SoldierObject inTarget, GroundHitter inHitter)
        {
            inSoldier.SetAI(new AIWeakWeak(inSoldier, inTarget, inHitter));
        }
        #endregion
    }
    #endregion
}
