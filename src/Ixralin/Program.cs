/*
 * Entry point and main-event type. Main creates a logger at log/new.log under the work path and
 * logs startup. If that fails, it shows the exception in a message box and exits without running
 * the game. Otherwise it runs the game through Debug, logs the shutdown and disposes the logger.
 * IxralinMainEvent carries one Event value (GAME, TITLE or EXIT) to ActionListener handlers.
 */
using System;
using Ixralin.Lib.File;
using Ixralin.Game;
using Ralbetro.IO;
using System.Windows.Forms;
using System.IO;

namespace Ixralin
{
    /// <summary>
    /// メインイベント情報
    /// </summary>
    public class IxralinMainEvent
    {
        /// <summary>
        /// 情報
        /// </summary>
        public enum Event
        {
            GAME,
            TITLE,
            EXIT,
        }

        private Event m_Event;

        public IxralinMainEvent(Event inEvent)
        {
            m_Event = inEvent;
        }

        public Event GetEvent()
        {
            return m_Event;
        }
    }


    static class Program
    {
        /// <summary>
        /// 本番用モード
        /// </summary>
        private static void Release(MyLogger inLogger)
        {
            try
            {
                // Any exception from running or disposing the game is logged and reported in an
                // error box that gives the full log path.
                using (IxralinMain game = new IxralinMain(inLogger))
                {
                    game.Run();
                }
            }
            catch (Exception e)
            {
                inLogger.Error(e);
                string msg = "";
                msg += "予期しないエラーが発生しました。\n";
                msg += "原因を特定するため、よろしければ管理者に\"最新\"のログファイルを送付してください\n";
                msg += "ログパス名 = " + Path.GetFullPath(inLogger.GetLogFile()) + "\n";
                msg += "送付先メールアドレス support@mail.example";
                MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// デバック普通
        /// </summary>
        private static void Debug(MyLogger inLogger)
        {
            // Nothing is caught here, so an exception leaves Main before the shutdown entry is
            // logged; using still disposes the game.
            using (IxralinMain game = new IxralinMain(inLogger))
            {
                game.Run();
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            MyLogger logger = null;
            try
            {
                // ログファイル作成
                string logPath = ClickOnceHelper.CreateWorkPath("log/new.log");
                logger = new MyLogger(logPath);

                // スタートログを書き込み
                logger.Info("ゲームを起動します");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                // Returning here means logger is never null past this point.
                return;
            }

            logger.Info("Mode = Debug");
            Debug(logger);

            logger.Info("ゲームを終了します");
            logger.Dispose();
        }
    }
}
