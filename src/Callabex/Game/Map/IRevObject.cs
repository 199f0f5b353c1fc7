/*
 * Declares one method through which an object is handed a Matrix.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map
{
    public interface IRevObject 
    {
        void SetRevMatrix( Matrix inRevMatrix );
    }
}
