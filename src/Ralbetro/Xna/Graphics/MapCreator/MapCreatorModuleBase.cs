/*
 * Abstract batch step bound to one map target, holding a clear color that starts black. Subclasses
 * implement Create to draw the map content. SetClearColor may be called at any time because it
 * only stores the color.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Batch;

namespace Ralbetro.Xna.Graphics.MapCreator
{
    /// <summary>
    /// 地図を RenderMapCreator へ描く工程 (代役: 描き込み先が無いので Create を呼ばず何もしない)
    /// </summary>
    public abstract class MapCreatorModuleBase : ModuleBase
    {
        private RenderMapCreator m_Map;
        private Color m_ClearColor = Color.Black;

        protected MapCreatorModuleBase(RenderMapCreator inMap)
        {
            m_Map = inMap;
        }

        /// <summary>
        /// 描く前に塗る色
        /// </summary>
        public void SetClearColor(Color inColor)
        {
            m_ClearColor = inColor;
        }

        /// <summary>
        /// 地図の中身を描く
        /// </summary>
        protected abstract void Create(GraphicsManager inGraphics, GraphicsBatchBase inBatch);

        public override void Action(GraphicsManager inGraphics, GraphicsBatchBase inBatch, TimeSpan inTime)
        {
        }
    }
}
