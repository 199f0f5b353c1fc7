using System;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// 描画物の基底: 描画の前に時間で更新し、GraphicsManagerへ描く
    /// </summary>
    public abstract class MyGameComponent
    {
        /// <summary>
        /// 時間による更新
        /// </summary>
        public virtual void Update(GraphicsManager inGraphics, TimeSpan inTime)
        {
        }

        /// <summary>
        /// 描画 (2DはBeginSprite/EndSpriteの間で呼ぶ)
        /// </summary>
        public abstract void Draw(GraphicsManager inGraphics);
    }
}
