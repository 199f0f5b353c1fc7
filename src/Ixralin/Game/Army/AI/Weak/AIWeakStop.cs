/*
 * Idle stage of the weak AI. When the inherited wait ends the soldier switches to AIWeakWalk, a
 * nearby player switches it at once to AIWeakWeak, and it reports the ANIMAL character.
 */
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
namespace Ixralin.Game.Army.AI.Weak
{
	public class AIWeakStop : AIStopBase
	{	
		public AIWeakStop( SoldierBase inArmy ) : base( inArmy )
		{
		}
		protected override void OnTimerEnd( GroundHitter inHitter )
		{
			// A fresh AIWeakWalk is built on each timer end, and the hitter given to the hook is
			// passed on to it.
			GetSoldierObject().SetAI( new AIWeakWalk( GetSoldierObject(), inHitter ) );
		}
		public override void OnPlayerNear( SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager )
		{
			// The player argument is not consulted; the soldier manager is handed on to the new
			// AIWeakWeak.
			GetSoldierObject().SetAI( new AIWeakWeak( GetSoldierObject(), inHitter, inSoldierManager ) );
		}
		public override SoldierCharacter GetCharacter()
		{	return SoldierCharacter.ANIMAL;
		}
	}
}
