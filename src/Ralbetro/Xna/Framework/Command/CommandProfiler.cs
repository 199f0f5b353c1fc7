/*
 * profiler command: sets or toggles whether the profiler display is drawn, then reports the
 * resulting state.
 */
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// profiler [on|off]: プロファイラの表示を切り替える (引数なしで反転)
    /// </summary>
    public class CommandProfiler : CommandBase
    {
        private DrawProfilerString m_Profiler;

        public CommandProfiler(DrawProfilerString inProfiler)
            : base("profiler", "profiler [on|off]: shows or hides the profiler (toggles without argument)")
        {
            m_Profiler = inProfiler;
        }

        public override string Run(string inArgument, string inPipe)
        {
            // Any argument other than empty, on or off returns a usage line and leaves the state
            // unchanged.
            if (inArgument != "" && inArgument != "on" && inArgument != "off")
            {
                return "profiler: on|off";
            }
            // An empty argument inverts the current flag, so off becomes on.
            bool isDraw = inArgument == "" ? m_Profiler.GetIsDrawDisplay() == false : inArgument == "on";
            m_Profiler.SetIsDrawDisplay(isDraw);
            return isDraw ? "profiler on" : "profiler off";
        }
    }
}
