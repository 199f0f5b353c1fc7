/*
 * Declares four logging levels, each taking a composite format string and its arguments.
 * FileLogger implements it.
 */
namespace Ralbetro.IO.Logger
{
    /// <summary>
    /// ログ出力
    /// </summary>
    public interface ILogger
    {
        void Debug(string inFormat, params object[] inArgs);
        void Info(string inFormat, params object[] inArgs);
        void Warn(string inFormat, params object[] inArgs);
        void Error(string inFormat, params object[] inArgs);
    }
}
