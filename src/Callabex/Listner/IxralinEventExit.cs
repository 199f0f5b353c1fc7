namespace Callabex.Listner
{
	/// <summary>
	/// 終了
	/// </summary>
	public class IxralinEventExit : IxralinEventBase
	{
		/// <summary>
		/// イベント
		/// </summary>
		public override Event GetEvent()
		{
			// Always EXIT, whatever the instance holds.
			return Event.EXIT;
		}
	}
}
