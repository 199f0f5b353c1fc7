using Ralbetro.Designe.Task;
using Ralbetro.Designe;

namespace Callabex.Title
{
	/// <summary>
	/// タスク管理
	/// </summary>
	public class TitleTaskManager : TaskManager<TitleTaskObject, TitleDevice>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TitleTaskManager() { }

		/// <summary>
		/// 新しいインスタンスの作成
		/// </summary>
		/// <returns></returns>
		protected override TitleTaskObject New()
		{
			// Factory the base task manager uses to create its root task object.
			return new TitleTaskObject();
		}
	}
}
