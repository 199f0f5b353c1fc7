/*
 * Batch step holding a sprite and a map target. Both are fixed at construction with no setters, so
 * one instance stays bound to one map and one sprite.
 */
using System;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ralbetro.Xna.Graphics.MapCreator
{
    /// <summary>
    /// 描いた地図をスプライトで画面に出す工程 (代役: 地図が描かれないので何も描かない)
    /// </summary>
    public class MapRenderModule : ModuleBase
    {
        private DrawSpriteTexture m_Sprite;
        private RenderMapCreator m_Map;

        public MapRenderModule(DrawSpriteTexture inSprite, RenderMapCreator inMap)
        {
            m_Sprite = inSprite;
            m_Map = inMap;
        }

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
