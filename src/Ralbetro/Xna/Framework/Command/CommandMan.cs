/*
 * man command: returns the description of the command with that exact name, or a not-found
 * message.
 */
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// man 名前: コマンドの説明 (ログはフォームが出力を書くので受け取るだけ)
    /// </summary>
    public class CommandMan : CommandBase
    {
        private CommandData m_Data;

        public CommandMan(CommandData inData, Text inLog)
            : base("man", "man <name>: describes a command")
        {
            m_Data = inData;
        }

        public override string Run(string inArgument, string inPipe)
        {
            if (inArgument == "")
            {
                // With no argument, man describes itself.
                return GetDescription();
            }
            CommandBase command = m_Data.Find(inArgument);
            return command == null ? "man: no command " + inArgument : command.GetDescription();
        }
    }
}
