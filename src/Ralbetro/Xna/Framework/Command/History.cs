/*
 * history command: returns the lines entered into the given CommandText, oldest first, one per
 * line. Empty lines are never recorded.
 */
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// history: これまでに入力した行
    /// </summary>
    public class History : CommandBase
    {
        private CommandText m_Input;

        public History(CommandText inInput)
            : base("history", "history: lists the lines entered so far")
        {
            m_Input = inInput;
        }

        public override string Run(string inArgument, string inPipe)
        {
            return string.Join("\n", m_Input.GetHistory());
        }
    }
}
