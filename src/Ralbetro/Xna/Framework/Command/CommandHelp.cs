/*
 * help command: lists every registered command name, one per line, in registration order. It
 * ignores the argument and the pipe.
 */
using System.Linq;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// help: 登録されたコマンドの名前を1行ずつ
    /// </summary>
    public class CommandHelp : CommandBase
    {
        private CommandData m_Data;

        public CommandHelp(CommandData inData)
            : base("help", "help: lists the commands")
        {
            m_Data = inData;
        }

        public override string Run(string inArgument, string inPipe)
        {
            return string.Join("\n", m_Data.GetCommands().Select(c => c.GetName()));
        }
    }
}
