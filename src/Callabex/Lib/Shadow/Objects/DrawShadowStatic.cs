/*
 * Defines a shadow-casting static model that passes the graphics manager and model name straight
 * to CustomStaticModel and adds no behavior of its own.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Callabex.Lib.Shadow.Objects
{
    /// <summary>
    /// 影を落とす静的モデル (代役: 単位球のモデルをワールド行列で置き、描かない)
    /// </summary>
    public class DrawShadowStatic : CustomStaticModel
    {
        public DrawShadowStatic(GraphicsManager inGraphics, string inModelName)
            : base(inGraphics, inModelName)
        {
        }
    }
}
