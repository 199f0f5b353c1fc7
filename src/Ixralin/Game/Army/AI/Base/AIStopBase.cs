/*
 * Counts a wait timer down by each frame's elapsed game time. Once the timer drops below zero it
 * calls the subclass's OnTimerEnd hook and rewinds to the full period set by SetThisTime, so
 * subclasses only decide what happens when each wait ends.
 */
using System;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using GameLib.Asset.Soldier;
namespace Ixralin.Game.Army.AI.Base
{
	public abstract class AIStopBase : AIBase
	{
		private TimeSpan m_ThisTime;
		private TimeSpan m_MaxTime;
		public AIStopBase( SoldierBase inArmy ) : base( inArmy )
		{
			// The default wait is ten seconds (days, hours, minutes, seconds, milliseconds).
			SetThisTime( new TimeSpan( 0,0,0,10,0 ) );
		}
		public void SetThisTime( TimeSpan inTime )
		{
			// Both the period and the running countdown take the new value, so the current wait
			// restarts in full.
			m_MaxTime = inTime;
			m_ThisTime = inTime;
		}
		public override void Action( TimeSpan inGameTime, GroundHitter inHitter, SoldierManager inSoldierManager )
		{
			m_ThisTime -= inGameTime;
			// The test is strictly below zero, so a countdown landing exactly on zero waits one
			// more frame. Any overshoot is dropped: the next wait is the whole period again, not
			// the period minus the excess.
			if ( m_ThisTime < TimeSpan.Zero )
			{	OnTimerEnd( inHitter );
				m_ThisTime = m_MaxTime;
			}
		}
		protected abstract void OnTimerEnd( GroundHitter inHitter );
		public override float GetPopNum()
		{
			return GetSoldierObject().GetFreeRadius();
		}
	}
}
