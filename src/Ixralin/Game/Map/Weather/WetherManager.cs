/*
 * Creates and tracks weather objects, including the single weather the player controls. Create
 * builds the object for a WetherEnum and hooks its dispose event so it leaves m_Wethers when
 * disposed. It then registers the object as a child task and records it. SetPlayerWeather works as
 * a toggle on top of Create. The list is exposed read-only, as an array, and through delete
 * observers.
 */
using System;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.WeatherEvents;
using Ralbetro.Designe;
using System.Collections.ObjectModel;

namespace Ixralin.Game.Map.Weather
{
    using WetherBaseList = SukList<WetherBase>;

    /// <summary>
    /// 天気クラス全て管理
    /// </summary>
    public class WetherManager : ManagerBase<WetherBase>
    {
        private const int RAIN_CACHE_NUM     = 0;
        private const int TORNADE_CACHE_NUM  = 0;
        private const int THUNDER_CACHE_NUM  = 0;

        private PlanetManager m_Planet;
        private GroundHitter m_Hitter;
        private WetherBase m_PlayerWether;
        private WetherBaseList m_Wethers;

        private WeatherEventManager m_Event;

        public WetherManager(PlanetManager inPlanet, GroundHitter inHitter, WeatherEventManager inWeather)
            : base(inPlanet.Init(), (int)GamePriority.TIME_MANAGER)
        {
            m_Event    = inWeather;
            m_Planet   = inPlanet;
            m_Hitter   = inHitter;
            m_Wethers = new WetherBaseList();
        }

        public WetherBase GetPlayerWether()
        {
            return m_PlayerWether;
        }

        /// <summary>
        /// プレイヤー天気セット
        /// </summary>
        public void SetPlayerWeather(WetherEnum inEnum)
        {
            if (m_PlayerWether != null)
            {
                // The old kind is saved before disposal so it can still be compared with the
                // request afterwards.
                WetherEnum save = m_PlayerWether.GetWetherEnum();
                m_PlayerWether.Dispose();
                m_Wethers.Remove(m_PlayerWether);
                m_PlayerWether = null;
                if (save == inEnum)
                {
                    // Requesting the active kind turns player weather off: with WATER active,
                    // SetPlayerWeather(WATER) leaves none, while SetPlayerWeather(FIRE) disposes
                    // the rain and starts thunder.
                    return;
                }
            }

            m_PlayerWether = Create(inEnum);
            m_PlayerWether.AddPlayerTask();
            m_PlayerWether.Reset();
            m_PlayerWether.Play();
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            base.Action(inTime, inObject);
        }

        private WetherBase CreateFunc(WetherEnum inEnum)
        {
            switch(inEnum)
            {
                case WetherEnum.BLAST:
                    return new TornadeObject(m_Planet, m_Hitter, m_Event);

                case WetherEnum.FIRE:
                    // Thunder is built from the device returned by Init() rather than from the
                    // planet manager.
                    return new ThunderObjects(Init(), m_Hitter, m_Event);

                case WetherEnum.WATER:
                    return new RainObjects(m_Planet, m_Hitter, m_Event);

                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// 天気を作成
        /// </summary>
        public WetherBase Create(WetherEnum inEnum)
        {
            WetherBase result = CreateFunc(inEnum);

            // The dispose hook keeps m_Wethers in step: any weather disposed later,
            // player-controlled or not, removes itself from the list.
            result.AddDisposeEvent(OnDispose);
            AddChildTask(result);
            m_Wethers.Add(result);
            return result;
        }

        private void OnDispose(MaterialBase inMaterial)
        {
            m_Wethers.Remove((WetherBase)inMaterial);
        }

        public override ReadOnlyCollection<WetherBase> Gets()
        {
            return m_Wethers.Gets();
        }

        public void AddDeleteEvent(Observers<WetherBase>.Observer inObserver)
        {
            m_Wethers.AddDeleteEvent(inObserver);
        }

        public WetherBase[] ToArray()
        {
            return m_Wethers.ToArray();
        }
    }
}
