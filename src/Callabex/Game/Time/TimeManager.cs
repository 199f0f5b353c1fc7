/*
 * Tracks elapsed game time against a crash time read from config, along with a five-second UFO
 * countdown. Both advance only while time adding is on, and the UFO countdown stops at zero until
 * ResetUFOTime restarts it. A TimeRestObject child is given this manager, and the time scale is
 * only stored and returned here.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Time
{
	public class TimeManager : GameTaskObject
	{
		private TimeSpan m_ThisTime;
		private TimeSpan m_CrashTime;
		private bool m_IsAdd;
		private float m_TimeScale;
		private TimeSpan m_UfoRestTime;
		private static TimeSpan UFO_TIME = new TimeSpan( 0, 0, 5 );

		public TimeManager( GameDevice inInit ) : 
			base( inInit, GameDeviceList.Time )
		{
			m_ThisTime = TimeSpan.Zero;
			m_IsAdd = true;
			m_TimeScale = 1.0f;
			// This TimeSpan constructor reads InitTime as ticks, so 10,000,000 is one second.
			m_CrashTime = new TimeSpan( DB().GetConfig().InitTime );
			m_UfoRestTime = UFO_TIME;

			AddChildTask( new TimeRestObject( inInit, this ) );
		}

		public TimeSpan GetCrashTime()
		{
			return m_CrashTime;
		}
		
		public float GetTimeScale()
		{
			return m_TimeScale;
		}

		public void SetTimeScale( float inTimeScale )
		{
			m_TimeScale = inTimeScale;
		}

		public TimeSpan GetThisTime()
		{
			return m_ThisTime;
		}

		public TimeSpan GetRestTime()
		{
			// This goes negative once elapsed time passes the crash time.
			return m_CrashTime - m_ThisTime;
		}

		private bool IsTimeAdd()
		{
			return m_IsAdd;
		}

		public void SetIsTimeAdd( bool isAdd )
		{
			m_IsAdd = isAdd;
		}

		public override void Action( System.TimeSpan inTime, GameDevice inLap )
		{
			// 立が時間加算なら足す
			if ( IsTimeAdd() )
			{
				m_ThisTime += inTime;
				m_UfoRestTime -= inTime;
				
				if ( m_UfoRestTime < TimeSpan.Zero )
				{
					// The clamp keeps GetRestUFOTime from reporting a negative value; for example,
					// 1 s left minus a 1.5 s frame gives zero.
					m_UfoRestTime = TimeSpan.Zero;
				}
			}
		}

		public void ResetUFOTime()
		{
			m_UfoRestTime = UFO_TIME;
		}

		public TimeSpan GetRestUFOTime()
		{
			return m_UfoRestTime;
		}
	}

}
