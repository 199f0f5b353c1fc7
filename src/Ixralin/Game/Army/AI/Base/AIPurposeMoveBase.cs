/*
 * Move-to-target AI. The constructor stores the target and hands it to the soldier as its purpose
 * position. Each Action checks whether the soldier still has that position, and once it is
 * cleared, OnPurpose lets the subclass decide what comes next. The population weight is the
 * soldier's battle radius.
 */
using System;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Army.AI.Base
{

    /// <summary>
    /// 移動目的地を持つAI
    /// ポチ実装だが部分的に集計して人口の増加量を決める
    /// </summary>
    public abstract class AIPurposeMoveBase: AIBase
    {
        private readonly TimeSpan MAX_ENEMY_UPDATE = new TimeSpan(0, 0, 0, 1);
        private TimeSpan m_ThisTime;
        private Vector3 m_Target;

        public AIPurposeMoveBase(SoldierBase inArmy, Vector3 inTarget)
            :base(inArmy)
        {
            m_Target = inTarget;
            // Giving the soldier the target here is what makes the HasValue test in Action
            // meaningful; without it OnPurpose would fire on the first update.
            inArmy.SetPurposeTrans(m_Target);
            m_ThisTime = MAX_ENEMY_UPDATE;
        }
        
        public override void Action(TimeSpan inGameTime, GroundHitter inHitter, 
            SoldierManager inSoldierManager)
        {
            // A missing purpose position is read as arrival or as an unreachable goal. OnPurpose
            // is called on every update for as long as it stays missing while this AI runs.
            if (GetSoldierObject().GetPurposeTrans().HasValue == false)
            {
                OnPurpose();
            }
            base.Action(inGameTime, inHitter, inSoldierManager);
        }

        /// <summary>
        /// 目的地に付た瞬間
        /// パスの作成などで行ける地点でもたどり着けない場合もあるのでヌルが返ってくる
        /// </summary>
        protected abstract void OnPurpose();

        public override float GetPopNum()
        {
            return GetSoldierObject().GetBattleRadius();
        }
    }
}
