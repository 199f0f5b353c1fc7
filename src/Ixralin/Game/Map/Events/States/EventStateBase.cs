/*
 * Per-frame step of an event's state machine. An implementation draws through the sprite and may
 * move the event to another state with SetState.
 */
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ixralin.Game.Map.Events.States
{
    /// <summary>
    /// イベントの状態遷移を管理するクラス
    /// </summary>
    public abstract class EventStateBase
    {
        public abstract void Action(System.TimeSpan inTime, EventObjectBase inEvent, 
            DrawSpriteTexture inSPrite);
    }
}
