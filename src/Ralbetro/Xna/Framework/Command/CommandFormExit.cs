/*
 * exit command: disposes the form it was built with, closing the console, and returns no output.
 */
using Ralbetro.Xna.Framework.XnaForms;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// exit: コンソールのフォームを閉じる(破棄する)
    /// </summary>
    public class CommandFormExit : CommandBase
    {
        private Form m_Form;

        public CommandFormExit(Form inForm)
            : base("exit", "exit: closes the console")
        {
            m_Form = inForm;
        }

        public override string Run(string inArgument, string inPipe)
        {
            m_Form.Dispose();
            return "";
        }
    }
}
