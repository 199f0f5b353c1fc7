/*
 * Gravity contract toward a planet center; MyGravity implements it, and IKRadianMatrix.Create uses
 * its GetEarthCenter to stand an object upright.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Maths
{
    /// <summary>
    /// 重力（星の中心へ向かう）
    /// </summary>
    public interface IGravity
    {
        Vector3 GetEarthCenter();
        Vector3 GetGravity(Vector3 inTrans);
        Vector3 GetGravityDir(Vector3 inTrans);
        Vector3 CalcAddEpsilon(Vector3 inTrans);
        Vector3 CalcAddPos(Vector3 inTrans, float inAdd);
    }
}
