/*
 * grep command: keeps the piped lines that contain the argument as a case-sensitive substring and
 * rejoins them. An empty argument keeps every line.
 */
using System.Linq;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// grep 語: パイプで渡された行のうち語を含む行
    /// </summary>
    public class CommandGrep : CommandBase
    {
        public CommandGrep(CommandData inData)
            : base("grep", "grep <word>: keeps the piped lines holding the word (a | grep word)")
        {
        }

        public override string Run(string inArgument, string inPipe)
        {
            return string.Join("\n", inPipe.Split('\n').Where(line => line.Contains(inArgument)));
        }
    }
}
