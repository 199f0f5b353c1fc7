/*
 * Ties the core to an XNA Game. The constructor creates that game's GraphicsDeviceManager and
 * records the game in a static field, so ExitGame can close it from anywhere. The content and
 * graphics accessors return the game's own objects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Ralbetro.Xna.Framework
{
    /// <summary>
    /// Gameに結びついたコア。コンストラクタでGraphicsDeviceManagerを作る
    /// </summary>
    public class XnaCoreGame : XnaCore
    {
        private static Microsoft.Xna.Framework.Game s_Game;
        private Microsoft.Xna.Framework.Game m_Game;
        private GraphicsDeviceManager m_GraphicsDeviceManager;

        public XnaCoreGame(Microsoft.Xna.Framework.Game inGame)
        {
            m_Game = inGame;
            // Each new instance overwrites this, so ExitGame targets the last one built, and it
            // needs one to have been built first.
            s_Game = inGame;
            m_GraphicsDeviceManager = new GraphicsDeviceManager(inGame);
        }

        /// <summary>
        /// 最後に作ったコアのGameを終了する (Runが戻り、通常の終了処理を通る)
        /// </summary>
        public static void ExitGame()
        {
            s_Game.Exit();
        }

        /// <summary>
        /// コンテンツを読み込む。コア自身が読むものはなく、各マネージャーが自分で読む
        /// </summary>
        public void LoadContents()
        {
        }

        public override ContentManager GetContentManager()
        {
            return m_Game.Content;
        }

        public override GraphicsDeviceManager GetGraphicDeviceManager()
        {
            return m_GraphicsDeviceManager;
        }
    }
}
