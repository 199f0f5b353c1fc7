using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Ralbetro.Xna;

namespace Callabex.Tests
{
    /// <summary>
    /// A core with no Game and no graphics device: an empty Content folder.
    /// </summary>
    public class TestCore : XnaCore
    {
        private ContentManager m_Content = new ContentManager(new GameServiceContainer(), "Content");

        public override ContentManager GetContentManager()
        {
            return m_Content;
        }

        public override GraphicsDeviceManager GetGraphicDeviceManager()
        {
            return null;
        }
    }
}
