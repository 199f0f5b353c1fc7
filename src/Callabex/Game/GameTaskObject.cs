using Callabex.DB;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Sound;
using Callabex.Lib.File;

namespace Callabex.Game
{
	/// <summary>
	/// ゲーム用が使用しているタスク達
	/// </summary>
	public class GameTaskObject : TaskObject<GameDevice>
	{
		#region 変数
		/// <summary>
		/// ログ
		/// </summary>
		private MyLogger m_Logger;
		/// <summary>
		/// データベース
		/// </summary>
		private IxralinDB m_DB;
		/// <summary>
		/// 共通データ
		/// </summary>
		private GameDevice m_Init;
		/// <summary>
		/// プロファイル
		/// </summary>
		private DrawProfilerString m_Profiler;
		/// <summary>
		/// 定義
		/// </summary>
		private GlobalFile m_Config;
		#endregion

		#region 初期化、取得
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inInit"></param>
		public GameTaskObject(GameDevice inInit)
		{
			// Priority -1 is passed to Initialize, but this constructor uses the base default
			// priority.
			Initialize(inInit, -1);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inInit"></param>
		/// <param name="inPriority"></param>
		public GameTaskObject(GameDevice inInit, int inPriority)
			: base(inPriority)
		{
			Initialize(inInit, inPriority);
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="inInit"></param>
		private void Initialize(GameDevice inInit, int inPiority)
		{
			// A null device leaves every reference null, so the accessors below then return null
			// and Graphics() throws.
			if (inInit == null)
			{
				return;
			}

			m_Init		= inInit;

			// Logger, DB, profiler and global config are taken once here; later changes on the
			// device are not seen by this task.
			m_Logger	= inInit.Logger();
			m_DB		= inInit.DB();
			
			m_Profiler	= inInit.Profiler();
			m_Config	= inInit.Global();
		}

		public GraphicsManager Graphics()
		{
			return m_Init.Graphics();
		}

		public GlobalFile Config()
		{
			return m_Config;
		}

		public GameDevice Device()
		{
			return m_Init;
		}

		public MyLogger Logger()
		{
			return m_Logger;
		}

		public IxralinDB DB()
		{
			return m_DB;
		}
		public DrawProfilerString Profiler()
		{
			return m_Profiler;
		}
		#endregion
	}
}
