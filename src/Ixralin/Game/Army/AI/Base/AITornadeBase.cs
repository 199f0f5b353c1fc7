/*
 * Moves a soldier along a tornado path. A TornadeAction is seeded with the soldier's matrix at
 * construction, and each Action call passes it the elapsed time and the soldier's current
 * position. If it returns a new position, the soldier is moved there and the base AI runs. If it
 * returns null, the soldier is disposed instead.
 */
using System;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Utils;
using Microsoft.Xna.Framework;
using Ralbetro.Lib;
using Ralbetro.Maths;

namespace Ixralin.Game.Army.AI.Base
{
    public abstract class AITornadeBase : AIBase
    {
        TornadeAction m_Tornade;

        #region セットアップ
        public AITornadeBase(SoldierBase inArmy)
            :base(inArmy)
        {
            m_Tornade = new TornadeAction(inArmy.GetMatrix());
        }
#endregion

        #region 動作関連

        public override void Action(TimeSpan inGameTime,
                                    GroundHitter inHitter,
                                    SoldierManager inSoldierManager)
        {
            var move = m_Tornade.Action(inGameTime, GetSoldierObject().GetTrans());

            if (move == null)
            {
                GetSoldierObject().Dispose();
            }
            else
            {
                GetSoldierObject().SetTrans(move.Value);
                base.Action(inGameTime, inHitter, inSoldierManager);
            }
        }

#endregion

        public override float GetPopNum()
        {
            return GetSoldierObject().GetBattleRadius();
        }
    }
}
