/*
 * Applies queued weather events to every object that has a collision sphere. The constructor
 * builds a table that maps each weather kind (water, fire, blast) to the matching MaterialBase
 * reaction. Each Action gathers soldiers, planet objects, trees, ground and weather objects into
 * one AllMaterialManager, then empties the event queue. For each event, every material whose
 * transformed sphere intersects the event's sphere receives that event's reaction, except the
 * material returned by the event's GetMaterial.
 */
using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Weather;
using Ixralin.Game.Map.WeatherEvents;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixralin.Game.Map.Task
{
    /// <summary>
    /// 天災エフェクトの作用
    /// </summary>
    public class WeatherActionTask:GameTaskObject
    {
        private delegate void WeatherAction(MaterialBase inMaterial);

        private WeatherEventManager m_Event;
        /// <summary>
        /// Only the three kinds added in the constructor have entries, so an event of any other
        /// kind makes the indexer in Action throw KeyNotFoundException.
        /// </summary>
        private Dictionary<WetherEnum, WeatherAction> m_Actions;

        private SoldierManager m_SoldierManager;
        private PlanetManager m_PlanetManager;
        private GroundManager m_GroundManager;
        private TreeManager m_TreeManager;
        private WetherManager m_Wether;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WeatherActionTask(GameDevice inInit, WeatherEventManager inEvent,
            SoldierManager inSoldier, PlanetManager inPlanet, GroundManager inGround,TreeManager inTree, WetherManager inWeather):
            base(inInit)
        {
            m_Event = inEvent;
            m_Actions = new Dictionary<WetherEnum, WeatherAction>();
            m_Actions.Add(WetherEnum.WATER, WatherAction);
            m_Actions.Add(WetherEnum.FIRE, FireAction);
            m_Actions.Add(WetherEnum.BLAST, TornadeAction);
            m_SoldierManager = inSoldier;
            m_PlanetManager = inPlanet;
            m_GroundManager = inGround;
            m_TreeManager = inTree;
            m_Wether = inWeather;
        }

        /// <summary>
        /// 作用１
        /// </summary>
        /// <param name="inMaterial">あたり判定のあるオブジェクト</param>
        private void WatherAction(MaterialBase inMaterial)
        {
            inMaterial.OnWater();
        }

        /// <summary>
        /// 作用２
        /// </summary>
        /// <param name="inMaterial">あたり判定のあるオブジェクト</param>
        private void FireAction(MaterialBase inMaterial)
        {
            inMaterial.OnFire();
        }

        /// <summary>
        /// 作用３
        /// </summary>
        /// <param name="inMaterial">あたり判定のあるオブジェクト</param>
        private void TornadeAction(MaterialBase inMaterial)
        {
            inMaterial.OnTornade();
        }

        /// <summary>
        /// 作用
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            // A fresh collection is assembled from the five managers on every Action.
            AllMaterialManager all = new AllMaterialManager();
            all.Add<SoldierBase>(m_SoldierManager);
            all.Add<PlanetObjectBase>(m_PlanetManager);
            all.Add<TreeObject>(m_TreeManager);
            all.Add<GroundBase>(m_GroundManager);
            all.Add<WetherBase>(m_Wether);

            // The loop runs until the queue is empty, so each event queued before this point is
            // applied once, in dequeue order, and is then gone.
            while (m_Event.Count() != 0)
            {
                WeatherEventObject eventObject = m_Event.Dequeue();

                foreach (MaterialBase material in all.Gets())
                {
                    BoundingSphere drill = eventObject.GetSphere();
                    BoundingSphere attacked = material.GetTransformedSphere();
                    // The event's own material is skipped by reference comparison, so an event
                    // never acts on the material returned by its GetMaterial.
                    if (material == eventObject.GetMaterial())
                    {
                        continue;
                    }
                    // Only overlap decides. A material that overlaps several events in one Action
                    // gets one reaction per event.
                    if (drill.Intersects(attacked))
                    {
                        m_Actions[eventObject.GetEnum()](material);
                    }
                }
            }
        }
    }
}
