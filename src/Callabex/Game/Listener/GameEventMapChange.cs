/*
 * An event of kind MAP_CHANGE that carries one map ID, fixed at construction and read back through
 * GetMapID.
 */
namespace Callabex.Game.Listener
{
    public class GameEventMapChange : GameEventBase
    {
        private int m_MapID;

        public GameEventMapChange(int inMapID)
        {
            m_MapID = inMapID;
        }

        public override Event GetEvent()
        {
            return Event.MAP_CHANGE;
        }

        public int GetMapID()
        {
            return m_MapID;
        }
    }
}
