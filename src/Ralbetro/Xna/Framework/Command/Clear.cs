/*
 * clear command: empties the console log control and returns no output.
 */
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// clear: ログを消す
    /// </summary>
    public class Clear : CommandBase
    {
        private Text m_Log;

        public Clear(Text inLog, CommandData inData)
            : base("clear", "clear: clears the log")
        {
            m_Log = inLog;
        }

        public override string Run(string inArgument, string inPipe)
        {
            m_Log.Clear();
            return "";
        }
    }
}
