/*
 * Adapts a FileLogger to the ILogger interface: the constructor opens it for the named file with
 * flush mode on, and most calls pass straight to the matching FileLogger method.
 */
using Ralbetro.IO.Logger;

namespace Callabex
{
    /// <summary>
    /// ログ出力用デバイス
    /// </summary>
    public class MyLogger : ILogger
    {
        private FileLogger m_Logger;
        /// <summary>
        /// ファイル名からロガーを構築する
        /// </summary>
        public MyLogger(string inLogFile)
        {
            m_Logger = new FileLogger(inLogFile, 4);
            // Flush mode is switched on before any message can be written through this wrapper.
            m_Logger.SetFlushMode(true);
        }

        public string GetLogFile()
        {
            return m_Logger.GetLogFile();
        }
        /// <summary>
		/// 警告
		/// </summary>
        public void Warn(System.Exception inException)
        {
        }

        public void Debug(string inString, params object[] inArgs)
        {
            m_Logger.Debug(inString, inArgs);
        }
        public void Info(string inString, params object[] inArgs)
        {
            m_Logger.Info(inString, inArgs);
        }

        public void Error(string inString, params object[] inArgs)
        {
            m_Logger.Error(inString, inArgs);
        }

        public void Error(System.Exception e)
        {
            // The exception is passed as the only format argument, with an empty message string.
            m_Logger.Error("", e);
        }

        public void Warn(string inString, params object[] inArgs)
        {
            m_Logger.Warn(inString, inArgs);
        }
        public void Dispose()
        {
            // Disposing the wrapper disposes the file logger underneath it, so no logging should
            // follow.
            m_Logger.Dispose();
        }
    }
}
