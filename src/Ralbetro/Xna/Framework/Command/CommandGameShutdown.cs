/*
 * shutdown command: exits the Game of the last XnaCoreGame built, and returns no output.
 */
namespace Ralbetro.Xna.Framework.Command
{
    /// <summary>
    /// shutdown: ゲームを終了する
    /// </summary>
    public class CommandGameShutdown : CommandBase
    {
        public CommandGameShutdown()
            : base("shutdown", "shutdown: quits the game")
        {
        }

        public override string Run(string inArgument, string inPipe)
        {
            XnaCoreGame.ExitGame();
            return "";
        }
    }
}
