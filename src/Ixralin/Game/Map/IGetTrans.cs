/*
 * Map objects expose a world position vector through GetTrans.
 */
using Ralbetro.Maths;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map
{
    /// <summary>
    /// トランスフォームを取得するインターフェイス
    /// </summary>
    public interface IGetTrans
    {
        Vector3 GetTrans();
    }
}
