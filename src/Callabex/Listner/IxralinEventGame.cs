/*
 * Marks a listener event as the GAME kind through GetEvent.
 */
namespace Callabex.Listner
{
    /// <summary>
    /// クエストイベント
    /// </summary>
    public class IxralinEventGame : IxralinEventBase
    {
        public override IxralinEventBase.Event GetEvent()
        {
            return IxralinEventBase.Event.GAME;
        }
    }
}
