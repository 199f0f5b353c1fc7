/*
 * Planet subclass that loads a particle model from "Perticle/CommetSmoke" and keeps its gravity
 * creator. GetRevObjects always hands back a new empty list. Its Action override does not call the
 * base Action, so the base step that queues the planet model into the batch does not run for this
 * type.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework;
using Callabex.Lib.Asset.Map;

namespace Callabex.Game.Map.Planet
{
    /// <summary>
    /// 星
    /// </summary>
    public class PlanetCommet : PlanetObjectBase
    {
        /// <summary>
        /// 移動速度
        /// </summary>
        const float MOVE_SCALE = -30f;
        private const string PERTICLE = @"Perticle/CommetSmoke";

        /// <summary>
        /// This is created in the constructor from the PERTICLE asset path with the device
        /// graphics.
        /// </summary>
        private DrawPerticleModel m_Perticle;

        GravityCreator m_Creator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit">Graphicsクラス</param>
        /// <param name="inCreator">秩序</param>
        public PlanetCommet(GameDevice inInit, GravityCreator inCreator, PlanetInMapXML inXML)
            :base(inInit,inCreator,inXML)
        {
            m_Creator = inCreator;
            m_Perticle = new DrawPerticleModel(inInit.Graphics(), PERTICLE);
        }

        /// <summary>
        /// リバース用対象物
        /// </summary>
        /// <returns>リバース用対象物</returns>
        public override System.Collections.Generic.List<IRevObject> GetRevObjects()
        {
            // Each call returns a fresh empty list, so a caller that adds to it changes nothing
            // held here.
            return new System.Collections.Generic.List<IRevObject>();
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {

        }
    }
}
