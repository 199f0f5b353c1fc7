/*
 * Base for game events; each subclass reports its kind from Event.
 */
namespace Callabex.Game.Listener
{
    public abstract class GameEventBase
    {
        public enum Event
        {
            MAP_CHANGE,
        }

        public abstract Event GetEvent();
    }
}
