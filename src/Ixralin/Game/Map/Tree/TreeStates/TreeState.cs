using Ixralin.Lib.File;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    /// <summary>
    /// 木の状態
    /// </summary>
    public enum TreeState
    {
        /// <summary>
        /// Each value has its own state class and model in TreeObject.
        /// </summary>
        NORMAL,   // 普通
        DIING,    // 死んだ
        FIRED,    // 炎上中
        TORNADE,  // 竜巻
    }
}
