/*
 * An event of kind TITLE that carries no data.
 */
using Callabex.Title;


namespace Callabex.Listner
{
    public class IxralinEventTitle : IxralinEventBase
    {
        public override Event GetEvent()
        {
            return Event.TITLE;
        }
    }
}
