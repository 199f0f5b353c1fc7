/*
 * Places one soldier on a map by ID and position; GetTrans returns the position unchanged.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップに置く兵士
    /// </summary>
    public class SoldierInMapXML
    {
        public int SoldierID;
        public Vector3 Position;

        public Vector3 GetTrans()
        {
            return Position;
        }
    }
}
