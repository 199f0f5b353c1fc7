/*
 * Declares a callback signature that takes a GameEventBase and returns nothing.
 */
namespace Callabex.Game.Listener
{
    public delegate void GameEventListener( GameEventBase inObject );
}
