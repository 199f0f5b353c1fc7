/*
 * Writes log lines to a file, each starting with the local time and a level name, and filtered by
 * a maximum level set at construction. Opening renames the previous log to .old, replacing any
 * earlier .old, and starts a fresh file in UTF-8 without a byte order mark. Each line is built
 * outside the lock and written inside it. After Dispose, further writes are dropped without error.
 */
using System;
using System.IO;
using System.Text;

namespace Ralbetro.IO.Logger
{
    /// <summary>
    /// ファイルへのログ出力。一行に時刻とレベルを付ける。
    /// 前回のファイルは「ファイル名.old」に残す
    /// </summary>
    public class FileLogger : ILogger, IDisposable
    {
        private const int LEVEL_ERROR = 1;
        private const int LEVEL_WARN = 2;
        private const int LEVEL_INFO = 3;
        private const int LEVEL_DEBUG = 4;

        private string m_LogFile;
        private int m_Level;
        private bool m_IsFlush;
        private StreamWriter m_Writer;
        private object m_Lock = new object();

        /// <summary>
        /// inLevel以下のレベルを書く（1:Error 2:Warn 3:Info 4:Debug）
        /// </summary>
        public FileLogger(string inLogFile, int inLevel)
        {
            m_LogFile = inLogFile;
            m_Level = inLevel;
            if (File.Exists(inLogFile))
            {
                File.Move(inLogFile, inLogFile + ".old", true);
            }
            m_Writer = new StreamWriter(inLogFile, false, new UTF8Encoding(false));
        }

        /// <summary>
        /// trueなら一行ごとにファイルへ書き出す
        /// </summary>
        public void SetFlushMode(bool inIsFlush)
        {
            // Without flush mode, lines stay in the writer's buffer until it fills or Dispose is
            // called.
            m_IsFlush = inIsFlush;
        }

        public string GetLogFile()
        {
            return m_LogFile;
        }

        public void Debug(string inFormat, params object[] inArgs)
        {
            Write(LEVEL_DEBUG, "DEBUG", inFormat, inArgs);
        }

        public void Info(string inFormat, params object[] inArgs)
        {
            Write(LEVEL_INFO, "INFO", inFormat, inArgs);
        }

        public void Warn(string inFormat, params object[] inArgs)
        {
            Write(LEVEL_WARN, "WARN", inFormat, inArgs);
        }

        public void Error(string inFormat, params object[] inArgs)
        {
            Write(LEVEL_ERROR, "ERROR", inFormat, inArgs);
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                if (m_Writer != null)
                {
                    m_Writer.Dispose();
                    m_Writer = null;
                }
            }
        }

        /// <summary>
        /// 引数がなければ書式をそのまま書く。引数の例外は全文を後ろに付ける
        /// </summary>
        private void Write(int inLevel, string inName, string inFormat, object[] inArgs)
        {
            // Lower numbers are more severe. With level 2 only Error and Warn are written, and
            // level 0 writes nothing.
            if (inLevel > m_Level)
            {
                return;
            }
            StringBuilder anLine = new StringBuilder();
            anLine.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            anLine.Append(" [").Append(inName).Append("] ");
            // Writing the format as-is when there are no arguments lets messages that contain
            // braces be logged without escaping.
            if (inArgs == null || inArgs.Length == 0)
            {
                anLine.Append(inFormat);
            }
            else
            {
                // A format that does not match its arguments throws FormatException from here.
                anLine.AppendFormat(inFormat, inArgs);
                foreach (object anArg in inArgs)
                {
                    if (anArg is Exception)
                    {
                        // Each exception argument adds its full ToString text on the lines after
                        // the formatted message.
                        anLine.AppendLine().Append(anArg);
                    }
                }
            }
            lock (m_Lock)
            {
                // Dispose sets the writer to null under the same lock, so this check turns logging
                // after Dispose into a no-op.
                if (m_Writer == null)
                {
                    return;
                }
                m_Writer.WriteLine(anLine.ToString());
                if (m_IsFlush)
                {
                    m_Writer.Flush();
                }
            }
        }
    }
}
