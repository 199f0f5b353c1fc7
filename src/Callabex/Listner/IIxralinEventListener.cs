/*
 * Declares a callback signature that takes an IxralinEventBase and returns nothing.
 */
namespace Callabex.Listner
{
    public delegate void IxralinEventListener( IxralinEventBase inObject );
}
