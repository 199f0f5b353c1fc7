namespace Callabex.Listner
{
	/// <summary>
	/// ゲームイベントタイプ
	/// </summary>
	public abstract class IxralinEventBase
	{
		/// <summary>
		/// イベントタイプ
		/// </summary>
		public enum Event
		{
			/// <summary>
			/// ゲーム
			/// </summary>
			GAME,
			/// <summary>
			/// タイトル
			/// </summary>
			TITLE,
			/// <summary>
			/// 終了
			/// </summary>
			EXIT
		}

		/// <summary>
		/// イベント
		/// </summary>
		public abstract Event GetEvent();
	}
}
