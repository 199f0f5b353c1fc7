/*
 * Shows queued map events one at a time in an 800 by 32 strip at the top left. Each frame the
 * front event is loaded on first use, driven while IsRest reports time left, and dequeued once it
 * does not. A single fade level rises toward 0.8 while anything is queued and falls back to 0 when
 * the queue is empty. Callers read the sprite, the colour and the front event's draw objects to
 * render the strip.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model2Ds;
namespace Ixralin.Game.Map.Events
{
	public class EventManager : GameTaskObject
	{
		private const float MAX_COLOR = 0.8f;
		private const float MIN_COLOR = 0f;
		/// <summary>
		/// The fade changes by 0.001 per millisecond, so going from 0 to 0.8 or back takes 800 ms.
		/// </summary>
		private const float SCALE = 0.001f;
		public static readonly Vector2 EVENT_SIZE = new Vector2( 800.0f, 32.0f );
		public static readonly Vector2 EVENT_POS = new Vector2( 0.0f, 0.0f );
		private Queue<EventObjectBase> m_Objects;
		private DrawSpriteTexture m_Texture;
		/// <summary>
		/// Current fade level, used for all four colour channels in GetColor.
		/// </summary>
		private float m_ThisColor;
		public EventManager( GameDevice inInit ) : base( inInit, 1 )
		{
			m_Objects = new Queue<EventObjectBase>();
			m_Texture = new DrawSpriteTexture();
			m_Texture.SetSize( EVENT_SIZE );
			m_Texture.SetPos( EVENT_POS );
			m_ThisColor = MIN_COLOR;
		}
		public void SetViewport( Microsoft.Xna.Framework.Graphics.Viewport inView )
		{
			m_Objects.Peek().SetViewport( inView );
		}
		public int Count()
		{
			return m_Objects.Count;
		}
		public DrawSpriteTexture GetSprite()
		{	return m_Texture;
		}
		public Color GetColor()
		{	return new Color( m_ThisColor, m_ThisColor, m_ThisColor, m_ThisColor );
		}
		public void AddEvent( string inString )
		{	m_Objects.Enqueue( new EventStringDraw( Init(), inString ) );
		}
		public void AddEvent( EventObjectBase inEvent )
		{	m_Objects.Enqueue( inEvent );
		}
		public EventObjectBase Peek()
		{	return m_Objects.Peek();
		}
		private void HiderAction( TimeSpan inTime )
		{	m_ThisColor -= ( float ) inTime.TotalMilliseconds * SCALE;
			m_ThisColor = Math.Max( MIN_COLOR, m_ThisColor );
		}
		private void ShowerAction( TimeSpan inTime )
		{
			m_ThisColor += ( float ) inTime.TotalMilliseconds * SCALE;
			m_ThisColor = Math.Min( MAX_COLOR, m_ThisColor );
		}
		public override void Action( TimeSpan inTime, GameDevice inObject )
		{
			// With nothing queued, only the fade-out runs.
			if ( m_Objects.Count == 0 )
			{	HiderAction( inTime );
				return;
			}
			// The fade-in runs on every frame with a queued event, including the frame on which
			// that event is dequeued.
			ShowerAction( inTime );
			
			EventObjectBase thisEvent = m_Objects.Peek();
			if ( !thisEvent.GetIsLoaded() )
			{
				thisEvent.LoadObject( inObject.Graphics() );
				// The flag is set right after loading, so LoadObject runs once for each event.
				thisEvent.SetIsLoaded( true );
			}
			// When IsRest returns false the event is removed without a final Action call, and the
			// next event starts on the following frame.
			if ( thisEvent.IsRest( inTime ) )
			{	thisEvent.Action( inTime, m_Texture, inObject );
			}
			else
			{	m_Objects.Dequeue();
			}
		}
		public List<Draw2DBase> GetDrawObjects()
		{
			// An empty list is returned rather than null when nothing is queued.
			if ( m_Objects.Count == 0 )
			{	return new List<Draw2DBase>();
			}
			return m_Objects.Peek().GetDrawObjects();
		}
	}
}
