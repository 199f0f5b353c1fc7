/*
 * Contract for objects that take a revolution matrix through SetRevMatrix.
 */
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map
{
    /// <summary>
    /// 公転行列を受け取るオブジェクト
    /// </summary>
    public interface IRevObject
    {
        void SetRevMatrix(Matrix inRevMatrix);
    }
}
