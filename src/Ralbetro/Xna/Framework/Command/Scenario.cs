/*
 * scenario command: splits its argument on ';' and runs each piece as a full console line through
 * CommandData. It joins the non-empty outputs with newlines.
 */
using System.Collections.Generic;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// scenario 行;行;...: 各行を順に実行し、空でない出力を改行でつなぐ
    /// </summary>
    public class Scenario : CommandBase
    {
        private CommandData m_Data;

        public Scenario(CommandData inData)
            : base("scenario", "scenario <line>;<line>;...: runs the lines in turn")
        {
            m_Data = inData;
        }

        public override string Run(string inArgument, string inPipe)
        {
            List<string> outputs = new List<string>();
            // The outer line was already split on '|', so a piece cannot hold a pipe. An unknown
            // command only adds its not-found message, and later pieces still run.
            foreach (string line in inArgument.Split(';'))
            {
                string output = m_Data.Action(line);
                if (output != "")
                {
                    outputs.Add(output);
                }
            }
            return string.Join("\n", outputs);
        }
    }
}
