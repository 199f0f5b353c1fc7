/*
 * Map objects hand out triangles for picking and report, through OverGround, a yes-or-no ground
 * flag.
 */
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Maths.Picking;

namespace Ixralin.Game.Map
{
    /// <summary>
    /// 三角形をゲットできるインターフェイス
    /// </summary>
    public interface IGetTriangles
    {
        Triangles GetPickingTriangles();
        bool OverGround();
    }
}
