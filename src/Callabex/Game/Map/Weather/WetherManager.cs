/*
 * Creates and keeps track of weather objects by kind. The constructor builds one rain-drop
 * billboard vertex buffer. That buffer is shared by the rain, tornado and stone weathers.
 * AddObject turns a WetherEnum into a concrete weather through CreateFunc, registers it with the
 * base manager and returns it.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds.Billboard;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.WeatherEvents;

namespace Callabex.Game.Map.Weather
{
    /// <summary>
    /// 天候管理クラス
    /// </summary>
    public class WetherManager : ManagerBase<WetherBase>
    {
        const int RAIN_CACHE_NUM = 0;
        const int TORNADE_CACHE_NUM = 0;
        const int THUNDER_CACHE_NUM = 0;
        const string TEX = "Sprite/Weather/RainDrop";

        private PlanetManager m_Planet;
        private GroundHitter m_Hitter;
        private WeatherEventManager m_Event;
        private DrawVertexBuffer3D m_RainVertex;

        /// <summary>
        /// 天候管理クラスのセットアップ
        /// </summary>
        /// <param name="inPlanet">天候管理クラスのセットアップ</param>
        public WetherManager( PlanetManager inPlanet, GroundHitter inHitter,
            WeatherEventManager inWeather)
            : base( inPlanet.Device(), 1 )
        {
            m_Event = inWeather;
            m_Planet = inPlanet;
            m_Hitter = inHitter;
            // Built once from the rain-drop sprite and handed to every rain, tornado and stone
            // object, so they all draw with the same buffer.
            m_RainVertex = DrawBillboardBase.CreateVertexBuffer( Graphics(), new DrawSprite( Graphics(), TEX ) );
        }

        /// <summary>
        /// function : 全天候クラスの生成方法
        /// </summary>
        /// <param name="inEnum">天候列挙</param>
        private WetherBase CreateFunc( WetherEnum inEnum )
        {
            // Thunder is the only kind that takes the device instead of the planet manager and
            // vertex buffer.
            switch ( inEnum )
            {
                case WetherEnum.TORNADE:
                    return new TornadeObject( m_Planet, m_Hitter, m_Event, m_RainVertex );

                case WetherEnum.THUNDER:
                    return new ThunderObjects( Device(), m_Hitter, m_Event );

                case WetherEnum.RAIN:
                    return new RainObjects( m_Planet, m_Hitter, m_Event, m_RainVertex );

                case WetherEnum.STONE:
                    return new Falls.StoneObjects( m_Planet, m_Hitter, m_Event, m_RainVertex );

                default:
                    // Any other enum value throws.
                    throw new Exception();
            }
        }

        /// <summary>
        /// 天候オブジェクトを登録する
        /// </summary>
        /// <param name="inEnum">天候列挙</param>
        public WetherBase AddObject( WetherEnum inEnum )
        {
            // Registers the object with the base manager before returning it, so callers get an
            // already tracked weather.
            WetherBase object3D = CreateFunc( inEnum );
            base.AddObject( object3D );
            return object3D;
        }
    }
}
