/*
 * Draws a rain sprite the size of the screen over the map while a rain counter is above zero, and
 * owns a child task that scrolls the sprite's texture. The counter starts at zero and changes only
 * through AddRainPercent, so nothing is drawn until a positive amount is added. Scrolling goes
 * through GetTexRect and SetFloatRect, which the child task calls each time it runs, whether or
 * not rain is showing.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ixralin.Game.Map;
using Ixralin.Lib.Single;
using Ixralin.Check;
using Ralbetro.Xna.Framework.Task;
using Ralbetro.Designe.Task;
using Microsoft.Xna.Framework;
using Ralbetro.Xna;
using Ralbetro.Maths;
using Ixralin.Maths;
using Ixralin.Lib;
using Ixralin.DB;
using Ixralin.Game.Weapon;
using Ralbetro.Xna.CRTTI;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Ralbetro.Xna.Maths.Picking;
using Ixralin.Lib.Asset.Model;
using Ralbetro.Xna.Maths.Collisions;
using Ralbetro.Xna.Effects;
using Ralbetro.Xna.Tasks;
using Ixralin.Kernal;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Lib.Asset.Map;
using Ralbetro.Xna.Effects.Model3D;
using Ralbetro.Xna.Graphics.Model3Ds.ModelMeshes.ModelMeshData;
using Ralbetro.Xna.Graphics.Batch.Device3D;
using Ralbetro.Xna.Graphics.Model2Ds.Font;
namespace Ixralin.Game.Map.Task
{
    /// <summary>
    /// 天候（雨）を描画します
    /// </summary>
    public class WeatherObject : GameTaskObject
    {
        private const string TEXTURE_FILE = "Sprite/Weather/rain";

        private DrawSprite m_Rain;

        /// <summary>
        /// Accumulated rain amount; it is floored at zero but has no upper cap.
        /// </summary>
        private int m_RainPercent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WeatherObject(GameInitDevice inInit)
            : base(inInit, TaskPriority.MAP)
        {
            m_Rain = new DrawSprite(TEXTURE_FILE);
            m_Rain.SetSize(800f, 600f);
            m_Rain.SetColor(new Color(255, 255, 255, 255));
            // The sprite must exist before this line, since the child's constructor reads its
            // texture rectangle.
            AddChildTask(new WeatherTextureMoveTask(inInit, this));
        }

        /// <summary>
        /// 雨のパーセンテージ加算
        /// </summary>
        public void AddRainPercent(int inPercent)
        {
            m_RainPercent += inPercent;
            // The clamp keeps negative deltas from driving the counter below zero: at 20, adding
            // -50 gives 0, not -30.
            if (m_RainPercent < 0)
            {
                m_RainPercent = 0;
            }
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            if (m_RainPercent > 0)
            {
                inLap.Batch().Add(m_Rain);
            }
        }

        /// <summary>
        /// テクスチャ矩形ゲット
        /// </summary>
        public FloatRectangle GetTexRect()
        {
            return m_Rain.GetTextureRect();
        }

        /// <summary>
        /// テクスチャセット
        /// </summary>
        public void SetFloatRect(FloatRectangle inRect)
        {
            m_Rain.SetTextureRect(inRect);
        }

    }
}
