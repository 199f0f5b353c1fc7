/*
 * State that only waits. Each Action sets the sprite's texture rectangle to a 1×1 area at the
 * origin. Once the state's own timer runs out, it moves the event into an OuterEventState.
 */
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ixralin.Game.Map.Events.States
{
    /// <summary>
    /// 待ちだけのイベントステート
    /// </summary>
    public class WaitEventState: EventStateBase
    {
        private static Vector2 SIZE = new Vector2(1, 1);
        private TimeOverChecker m_Checker;

        public WaitEventState(System.TimeSpan inTime)
        {
            // This timer is separate from the lifetime checker held in EventObjectBase.
            m_Checker = new TimeOverChecker(inTime);
        }

        public override void Action(System.TimeSpan inTime, EventObjectBase inEvent,
            DrawSpriteTexture inSprite)
        {
            inSprite.SetTextureRect(new Ralbetro.Maths.FloatRectangle(new Vector2(0, 0), SIZE));
            if (m_Checker.Action(inTime))
            {
                inEvent.SetState(new OuterEventState());
            }
        }
    }
}
