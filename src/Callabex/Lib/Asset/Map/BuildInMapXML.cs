/*
 * Places one building on a map by ID and position; GetTrans returns the position unchanged.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップに置く建物
    /// </summary>
    public class BuildInMapXML
    {
        public int BuildID;
        public Vector3 Position;

        public Vector3 GetTrans()
        {
            return Position;
        }
    }
}
