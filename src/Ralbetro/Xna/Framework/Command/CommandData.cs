/*
 * Holds registered commands in insertion order and runs one console line. The line is split on
 * '|', and each segment's first word picks a command by exact name. Each command's output becomes
 * the next command's pipe input, and the last output is returned.
 */
using System.Collections.Generic;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// 登録したコマンドの集まり。1行を実行する ("a | b"ならaの出力をbに渡す)
    /// </summary>
    public class CommandData
    {
        private List<CommandBase> m_Commands = new List<CommandBase>();

        public void AddCommand(CommandBase inCommand)
        {
            m_Commands.Add(inCommand);
        }

        /// <summary>
        /// 登録順のコマンド
        /// </summary>
        public IReadOnlyList<CommandBase> GetCommands()
        {
            return m_Commands.AsReadOnly();
        }

        /// <summary>
        /// 名前のコマンド (無ければnull)
        /// </summary>
        public CommandBase Find(string inName)
        {
            // The match is exact and case-sensitive; when names are duplicated, the first
            // registered command wins.
            return m_Commands.Find(c => c.GetName() == inName);
        }

        /// <summary>
        /// 1行を実行して出力を返す。空の行は""。知らないコマンドはそこで止め、その旨を返す
        /// </summary>
        public string Action(string inLine)
        {
            string pipe = "";
            // A '|' inside an argument also splits the line. Empty segments are skipped, so 'help
            // || grep a' runs like 'help | grep a', and an empty line returns "".
            foreach (string part in inLine.Split('|'))
            {
                string text = part.Trim();
                if (text == "")
                {
                    continue;
                }
                // Everything after the first space, trimmed, is the argument: 'grep  ab c' gives
                // name grep and argument 'ab c'.
                int space = text.IndexOf(' ');
                string name = space < 0 ? text : text.Substring(0, space);
                string argument = space < 0 ? "" : text.Substring(space + 1).Trim();
                CommandBase command = Find(name);
                if (command == null)
                {
                    // This stops the rest of the line; earlier segments have already run.
                    return name + ": command not found";
                }
                pipe = command.Run(argument, pipe);
            }
            return pipe;
        }
    }
}
