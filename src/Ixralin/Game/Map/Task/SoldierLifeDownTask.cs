/*
 * Once per second, takes one HP from every soldier except the player and disposes any soldier
 * whose HP would fall below zero.
 */
using System;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Task
{
    public class SoldierLifeDownTask:GameTaskObject
    {
		private static TimeSpan INTERVAL = new TimeSpan(0, 0, 1);
		private SoldierManager m_Soldier;

        public SoldierLifeDownTask(SoldierManager inSoldier)
            : base(inSoldier.Init(), (int)GamePriority.SOLDIER_LIFE_DOWN)
        {
            m_Soldier = inSoldier;
			// The one-second interval makes HP fall by one each second. A soldier with 5 HP goes
			// to 4, 3, 2, 1 and 0, and is disposed on the sixth tick.
			SetTimeInterval(INTERVAL);
        }
		public void ActionOne(SoldierBase inSoldier)
		{
			// At HP 0 the value drops to -1, so the soldier is disposed instead of storing a
			// negative HP.
			Int32 soldierHP = inSoldier.GetThisHP() - 1;
			if (soldierHP < 0)
			{
				inSoldier.Dispose();
			}
			else
			{
				inSoldier.SetThisHP(soldierHP);
			}
		}
        public override void Action( System.TimeSpan inTime, GameDevice inLap)
        {
			SoldierBase player = m_Soldier.GetPlayer();
			foreach(SoldierBase soldier in m_Soldier.ToArray())
			{
				// The player is skipped by reference, so only non-player soldiers lose HP here.
				if (player == soldier)
				{
					continue;
				}
				ActionOne(soldier);
			}
        }
    }
}
