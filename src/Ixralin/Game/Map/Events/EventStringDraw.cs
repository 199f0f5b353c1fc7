/*
 * Event that shows one line of text in the Font/Middle font for ten seconds. The text can be given
 * at construction or later through SetText. Each Action recentres it horizontally on the current
 * viewport before the shared state logic runs. The single DrawString is the only draw object it
 * exposes.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using System.Collections.Generic;

namespace Ixralin.Game.Map.Events
{
    public class EventStringDraw: EventObjectBase
    {
        private const string FONT = "Font/Middle";
        /// <summary>
        /// The lifetime passed to the base for every instance: 0 hours, 0 minutes, 10 seconds.
        /// </summary>
        private static TimeSpan MAX_TIME = new System.TimeSpan(0, 0, 10);
        private DrawString m_String;

        public EventStringDraw(GameDevice inDevice, string inText)
            : base(MAX_TIME)
        {
            m_String = new DrawString(inDevice.Graphics(), FONT);
            m_String.SetText(inText);
        }

        public EventStringDraw(GameDevice inInit): base(MAX_TIME)
        {
            m_String = new DrawString(inInit.Graphics(), FONT);
        }

        public void SetText(string inText)
        {
            m_String.SetText(inText);
        }

        public override void Action(TimeSpan inTime, DrawSpriteTexture inSprite, GameDevice inDevice)
        {
            var view = inDevice.Graphics().GetViewport();
            // Recentring on every frame keeps the text in the middle even after the viewport
            // changes size.
            m_String.SetCenterX(inDevice.Graphics().GetViewport());

            base.Action(inTime, inSprite, inDevice);
        }

        public override List<Draw2DBase> GetDrawObjects()
        {
            // A new list is made on each call, always holding the same DrawString.
            return new List<Draw2DBase>() {m_String};
        }
    }
}
