/*
 * A narrow device for scene code. It forwards DB and Logger to the GameDevice and holds the
 * SceneGroup it was given, so scene code gets only these three services.
 */
using Callabex.DB;

namespace Callabex.Game.Map.Scene
{
    public class SceneDevice
    {
        private GameDevice m_Device;
        private Callabex.Game.Forms.Scene.SceneGroup m_SceneGroup;
        public SceneDevice(GameDevice inDevice, Callabex.Game.Forms.Scene.SceneGroup inGroup)
        {
            m_Device = inDevice;
            m_SceneGroup = inGroup;
        }

        public IxralinDB DB()
        {
            return m_Device.DB();
        }

        public MyLogger Logger()
        {
            return m_Device.Logger();
        }


        public Callabex.Game.Forms.Scene.SceneGroup SceneGroup()
        {
            return m_SceneGroup;
        }
    }
}
