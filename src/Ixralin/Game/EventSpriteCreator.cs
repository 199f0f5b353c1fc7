/*
 * Renders the event screen as a map-creator layer. Each Create call loads the front event's
 * graphics the first time that event is seen and gives it the current viewport. It then clears
 * with the event manager's colour and draws, inside one sprite begin/end pair, each 2D object from
 * the event manager whose hit rectangle overlaps the screen rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.MapCreator;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ixralin.Game.Map.Events;
using Ixralin.Lib.Shadow;

namespace Ixralin.Game
{
	public class EventSpriteCreator : MapCreatorModuleBase
	{
		private const Single WIDTH_SCALE = 0.8f;
		private const Single DEPTH_SCALE = 0.8f;
		private const Single PICKING_PLANE_VALUE = 1000f;

		static readonly Vector2 NORMAL_POINT_SIZE = new Vector2(8f, 8f);
		static readonly Color FRUSTUM_COLOR = Color.Red;

		private EventManager m_Event;

		public EventSpriteCreator(EventManager inEvent, RenderMapCreator inMiniMap)
			: base(inMiniMap)
		{
			m_Event = inEvent;
			// Starts fully transparent, and each Create call replaces this with the event
			// manager's colour.
			SetClearColor(new Color(0, 0, 0, 0));
		}

		/* Method:Create2D 描画する2Dオブジェクトの一覧を作る */
		public List<Draw2DBase> Create2D()
		{
			var list = new List<Draw2DBase>();
			list.AddRange(m_Event.GetDrawObjects());
			return list;
		}

		/* Method:Create イベント画面を描画する */
		protected override void Create(GraphicsManager graphicMr, GraphicsBatchBase inData)
		{
			var shadowBatch = (ShadowBatch)inData;

			if (m_Event.Count() != 0)
			{
				// Only the front event from Peek is loaded, and the IsLoaded flag limits
				// LoadObject to one call per event.
				var ev = m_Event.Peek();
				if (!ev.GetIsLoaded())
				{
					ev.LoadObject(graphicMr);
					ev.SetIsLoaded(true);
				}
				m_Event.SetViewport(graphicMr.GetViewport());
			}

			SetClearColor(m_Event.GetColor());

			// The screen rectangle runs from the origin to the graphics size, so objects lying
			// wholly off screen are skipped.
			var screen = new FloatRectangle(new Vector2(0f, 0f), graphicMr.GetSize());

			graphicMr.BeginSprite();
			foreach (var draw2D in Create2D())
			{
				if (draw2D.GetHitRect().IsHit(screen))
				{
					draw2D.Draw(graphicMr);
				}
			}
			graphicMr.EndSprite();
		}
	}
}
