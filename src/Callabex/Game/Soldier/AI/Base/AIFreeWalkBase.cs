/*
 * This is the shared wander behaviour. On construction, the AI picks a random point around the
 * soldier's start position, and if GetPurposeTrans finds a ground hit there, it becomes the
 * soldier's goal. Action counts down a five-second timer and calls OnWalkEnd once the goal is
 * cleared or the timer runs out, so each subclass chooses the next AI.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Game.Map;
using Callabex.Game.Soldier.AI.Strong;
using Ralbetro.Maths;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Soldier.AI.Weak;

namespace Callabex.Game.Soldier.AI.Base
{
	public abstract class AIFreeWalkBase : AIBase
	{
		private TimeSpan m_Time;
		private MyRandom m_Random;

		public AIFreeWalkBase( SoldierObject inSoldier, GroundHitter inHitter )
		{
			m_Time = new TimeSpan( 0, 0, 5 );

			m_Random = new MyRandom();

			FreeWalkAction( inSoldier,   inHitter );
		}

		private float RandomCalc( float inRadius  )
		{
			float per_min = -1.0f * inRadius;
			float per_max = 1.0f * inRadius;

			// DoubleArray is asked for a value in the range -inRadius to inRadius, so with a free
			// radius of 100 each axis offset falls within 100 of the start.
			return ( float )m_Random.DoubleArray( per_min, per_max );
		}

		public void FreeWalkAction( SoldierObject inSoldier, GroundHitter inHitter  )
		{
			float x = RandomCalc( GetPopNum( inSoldier ) );
			float y = RandomCalc( GetPopNum( inSoldier ) );
			float z = RandomCalc( GetPopNum( inSoldier ) );
			var trans = inSoldier.GetStartTrans() + new Vector3( x, y, z );
			var pick = GetPurposeTrans( inSoldier, trans, inHitter );

			// With no hit the goal is left as it was, so if it is null, Action ends the walk on
			// its first call.
			if ( pick != null )
			{	
				var hit = pick.GetHitTrans();

				inSoldier.SetPurposeTrans( hit );
			}
		}

		public override void Action( SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice )
		{
			// Elapsed time is subtracted on each call; starting from 5 s, the walk ends on the
			// first call where the remainder drops below zero.
			m_Time -= inGameTime;

			if ( inSoldier.GetPurposeTrans() == null || m_Time < TimeSpan.Zero )
			{
				OnWalkEnd( inSoldier );
			}
		}

		protected abstract void OnWalkEnd( SoldierObject inSoldier );

		public override float GetPopNum( SoldierObject inSoldier )
		{				
			return inSoldier.GetFreeRadius();
		}

	}
}
