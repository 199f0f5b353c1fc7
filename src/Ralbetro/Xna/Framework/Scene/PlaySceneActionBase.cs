using System;

namespace Ralbetro.Xna.Framework.Scene
{
    /// <summary>
    /// シーンの一手。FirstActionが最初に一度、終わるまで以後はWaitActionが毎回呼ばれる
    /// </summary>
    public abstract class PlaySceneActionBase<D>
    {
        /// <summary>
        /// 開始。trueならこの手はすぐ終わり
        /// </summary>
        public abstract bool FirstAction(TimeSpan inTime, D inDevice);

        /// <summary>
        /// 待ち。trueで終わり
        /// </summary>
        public abstract bool WaitAction(TimeSpan inTime, D inDevice);
    }
}
