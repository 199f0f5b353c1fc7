/*
 * A sprite with no texture at construction, drawn as a white board until one is assigned.
 */
namespace Ralbetro.Xna.Graphics.Model2Ds.Sprite
{
    /// <summary>
    /// 実行時に作られるテクスチャ用のスプライト。テクスチャが無い間は白い板を描く
    /// </summary>
    public class DrawSpriteTexture : DrawSpriteBase
    {
        public DrawSpriteTexture()
        {
        }
    }
}
