/*
 * Models an animated, shadow-casting model that keeps a model name, a looping clip name and an
 * optional one-shot clip name. It draws nothing and always reports a unit bounding sphere at the
 * origin. A one-shot clip set with AddLimitedAnimation lasts only until the next Update, which
 * clears it.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Callabex.Lib.Shadow.Objects
{
    /// <summary>
    /// 影を落とすアニメーションモデル (代役: 再生中のクリップ名を持ち、境界球は単位球、描かない)
    /// </summary>
    public class DrawShadowAnimation : Model3DBase
    {
        private string m_ModelName;
        private string m_Animation;
        private string m_LimitedAnimation;

        /// <param name="inAnimation">いつも再生するクリップ ("Walk" など)</param>
        public DrawShadowAnimation(GraphicsManager inGraphics, string inModelName, string inAnimation)
        {
            m_ModelName = inModelName;
            m_Animation = inAnimation;
        }

        /// <summary>
        /// 一度だけ再生するクリップ。代役にはクリップの長さが無いので、次の更新で再生し終えたとする
        /// </summary>
        public void AddLimitedAnimation(string inAnimation)
        {
            m_LimitedAnimation = inAnimation;
        }

        public override void Update(GraphicsManager inGraphics, TimeSpan inTime)
        {
            m_LimitedAnimation = null;
        }

        public override BoundingSphere GetOriginBoundingSphere()
        {
            // Every instance gets the same sphere, whatever its model name or clips.
            return new BoundingSphere(Vector3.Zero, 1);
        }
    }
}
