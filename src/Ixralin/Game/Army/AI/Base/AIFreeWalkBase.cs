/*
 * Base AI for a soldier that wanders. The constructor picks a random point around the soldier's
 * start position, offset on each axis within the free radius. It resolves that point against the
 * ground with GetPurposeTrans and sets the hit as the soldier's purpose. Each Action counts down a
 * five-second budget. When the budget runs out or the soldier has no purpose, OnWalkEnd is called,
 * and subclasses use it to swap in the next AI.
 */
using System;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map;
using Ralbetro;

namespace Ixralin.Game.Army.AI.Base
{
    public abstract class AIFreeWalkBase : AIBase
    {
        /// <summary>
        /// ランダムで散歩歩行するクラス
        /// </summary>
        private TimeSpan m_Time;
        protected abstract void OnWalkEnd();

        public AIFreeWalkBase(SoldierBase inArmy, GroundHitter inHitter)
            : base(inArmy)
        {
            // Five seconds is the longest a single walk lasts before OnWalkEnd is called, even if
            // the soldier never arrives.
            m_Time = new TimeSpan(0, 0, 5);
            FreeWalkAction(inHitter); 
        }

        /// <summary>
        /// Builds the symmetric bounds -r and +r from the radius and passes them to the random
        /// source's DoubleArray. For example, r = 4 gives the bounds -4 and 4.
        /// </summary>
        private float RandomCalc(float inRadius)
        {
            var minus = inRadius * -1.0f;
            var plus = inRadius *  1.0f;
            return (float)GetRandom().DoubleArray(minus, plus);
        }

        public void FreeWalkAction(GroundHitter inHitter)
        {
            float x = RandomCalc(GetPopNum());
            float y = RandomCalc(GetPopNum());
            float z = RandomCalc(GetPopNum());
            
            var trans = GetSoldierObject().GetStartTrans() + new Vector3(x, y, z);
            
            // If the ground pick returns null, the purpose is left as it was. If it was null, the
            // first Action then ends the walk at once.
            var pick = GetPurposeTrans(trans, inHitter);
            if (pick != null)
            {
                var hit = pick.GetHitTrans();
                GetSoldierObject().SetPurposeTrans(hit);
            }

        }


        public override void Action(TimeSpan inGameTime, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
            m_Time -= inGameTime;
            // OnWalkEnd is called on every frame the condition holds, so a subclass that does not
            // replace the AI gets repeated calls.
            if (GetSoldierObject().GetPurposeTrans() == null||m_Time < TimeSpan.Zero)
            {
                OnWalkEnd();
            }
        }

        public override float GetPopNum()
        {
            return GetSoldierObject().GetFreeRadius();
        }

    }
}
