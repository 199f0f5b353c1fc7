/*
 * Scrolls the rain sprite of one WeatherObject by shifting its texture rectangle a fixed step each
 * time the task runs, keeping the rectangle's size unchanged. It holds the WeatherObject it was
 * created with and reads and writes the rectangle only through that object's GetTexRect and
 * SetFloatRect.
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
    /// 雨のテクスチャを動かす
    /// </summary>
    public class WeatherTextureMoveTask : GameTaskObject
    {
        private WeatherObject m_Weather;
        private FloatRectangle m_OriginalRect;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WeatherTextureMoveTask(GameInitDevice inInit,WeatherObject inWeather)
            : base(inInit,TaskPriority.MAP_RAIN)
        {
            m_Weather = inWeather;
            m_OriginalRect = inWeather.GetTexRect();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            FloatRectangle texRect = m_Weather.GetTexRect();
             // The offset is applied per run and is not scaled by inTime, so scroll speed follows
             // the call rate: from position (0, 0), ten runs give (0.1, -0.1).
             Vector2 position = texRect.GetPos() + new Vector2(0.01f, -0.01f);
                   // The size is copied from the current rectangle, so only the position moves.
                   FloatRectangle rect = new FloatRectangle(position, texRect.GetSize());

                   m_Weather.SetFloatRect(rect);
        }
    }
}
