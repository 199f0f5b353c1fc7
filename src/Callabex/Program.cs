using System;
using Callabex.Title;
using System.Windows.Forms;
using System.IO;
namespace Callabex {
    static class Program {
        /// <summary>
        /// リリース版です
        /// </summary>
        /// <param name="inLogger">ロガー</param>
        static void Release(MyLogger inLogger) {
            try {
                using (IxralinMain game = new IxralinMain(inLogger)) {
                    game.Run();
                }
            } catch (Exception e) {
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
        /// デバッグです
        /// </summary>
        static void Debug(MyLogger inLogger) {
            using (IxralinMain game = new IxralinMain(inLogger)) {
                game.Run();
            }
        }

        /// <summary>
        /// Main
        /// </summary>
        /// <param name="args">引数</param>
        static void Main(string[] args) {
            MyLogger logger = null;
            try {
                logger = new MyLogger(Ralbetro.IO.ClickOnceHelper.CreateWorkPath("log/new.log"));
                logger.Info("ゲームを起動します");
            } catch(Exception e) {
                MessageBox.Show(e.ToString());
                return;
            }

#if RELEASE_MODE
            logger.Info("Mode = Release");
            Release(logger);
#else
            logger.Info("Mode = Debug");
            Debug(logger);
#endif

            logger.Info("ゲームを終了します");
            logger.Dispose();
        }
    }
}
