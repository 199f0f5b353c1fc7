/*
 * Bundles the database, global file loader, logger and profiler that are handed to game tasks when
 * they are created; WeatherObject, for example, passes it on to its GameTaskObject base. The
 * constructor stores each reference as given, with no null check. Each getter returns that same
 * reference, so every holder of one instance shares the same four objects.
 */
using Ixralin.Lib.File;
using Ixralin.DB;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ixralin.Game
{
    /// <summary>
    /// ゲームの初期化デバイス
    /// </summary>
    public class GameInitDevice
    {
        private IxralinDB m_DB;
        private GlobalFile m_Loader;
        private MyLogger m_Logger;
        private DrawProfilerString m_Profiler;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GameInitDevice(IxralinDB inDB,GlobalFile inLoader,MyLogger inLogger,DrawProfilerString inProfier)
        {
            m_DB = inDB;
            m_Loader = inLoader;
            m_Logger = inLogger;
            m_Profiler = inProfier;
        }

        /// <summary>
        /// グローバルファイルゲット
        /// </summary>
        public GlobalFile GloablConfig()
        {
            return m_Loader;
        }
        /// <summary>
        /// プロファイラゲット
        /// </summary>
        public DrawProfilerString Profiler()
        {
            return m_Profiler;
        }

        /// <summary>
        /// DBゲット
        /// </summary>
        public IxralinDB DB()
        {
            return m_DB;
        }

        /// <summary>
        /// ロガーゲット
        /// </summary>
        public MyLogger Logger()
        {
            return m_Logger;
        }
    }
}
