/*
 * formtree command: takes each form in the order GetForms gives. It lists every control's type
 * name depth-first, with each child indented two spaces beneath its parent.
 */
using System.Text;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// formtree: 出ているフォーム (下から) と、そのコントロールを深さで字下げした型名
    /// </summary>
    public class CommandFormTree : CommandBase
    {
        private FormManager m_Forms;

        public CommandFormTree(FormManager inForms)
            : base("formtree", "formtree: shows the open forms and their controls")
        {
            m_Forms = inForms;
        }

        public override string Run(string inArgument, string inPipe)
        {
            StringBuilder text = new StringBuilder();
            foreach (Form form in m_Forms.GetForms())
            {
                Add(text, form, 0);
            }
            // Drops the newline left by the last Append; with no forms the result is "".
            return text.ToString().TrimEnd('\n');
        }

        private static void Add(StringBuilder outText, Control inControl, int inDepth)
        {
            // Depth 2 gives four leading spaces.
            outText.Append(' ', inDepth * 2).Append(inControl.GetType().Name).Append('\n');
            foreach (Control child in inControl.GetControls())
            {
                Add(outText, child, inDepth + 1);
            }
        }
    }
}
