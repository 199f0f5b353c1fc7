/*
 * Base for console commands. The fixed name is what CommandData.Find matches against the first
 * word of a line. Man shows the description. Run receives the argument text and the previous piped
 * output, and returns its own output.
 */
namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// コンソールのコマンド: 名前、manの説明、実行
    /// </summary>
    public abstract class CommandBase
    {
        private string m_Name;
        private string m_Description;

        protected CommandBase(string inName, string inDescription)
        {
            m_Name = inName;
            m_Description = inDescription;
        }

        public string GetName()
        {
            return m_Name;
        }

        public string GetDescription()
        {
            return m_Description;
        }

        /// <summary>
        /// 実行して出力を返す。inArgumentは名前の後ろの文字列、inPipeはパイプで渡された前のコマンドの出力 (無ければ"")
        /// </summary>
        public abstract string Run(string inArgument, string inPipe);
    }
}
