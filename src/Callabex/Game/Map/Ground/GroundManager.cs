/*
 * Creates ground pieces from map XML entries and keeps the list ordered by ground type. AddObject
 * picks the concrete class in CreateBack and hands each one the shared GravityCreator. It then
 * registers the piece and re-sorts m_Items so lower GroundType values always come first, whatever
 * order the XML listed them in.
 */
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.WeatherEvents;
using Callabex.Game.Map.Ground.Fire;
using System;
using Ralbetro.Xna.Framework;
using Callabex.Lib.Asset.Map;

namespace Callabex.Game.Map.Ground
{
    /// <summary>
    /// 地面マネージャー
    /// </summary>
    public class GroundManager : ManagerBase<GroundBase>
    {
        /// <summary>
        /// クリエ―タ―
        /// </summary>
        private GravityCreator m_Creator;

        /// <summary>
        /// 天気 
        /// </summary>
        private WeatherEventManager m_Wether;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GroundManager(GameDevice inInit, WeatherEventManager inWether , GravityCreator inCreator)
            : base(inInit, 1)
        {
            this.m_Creator = inCreator;
            this.m_Wether = inWether;
        }

        private int Comparison(GroundBase inA, GroundBase inB)
        {
            // Subtracting the enum values gives the sign Sort needs: a lower type on inA yields a
            // negative result and sorts earlier, and equal types give 0.
            return (int)inA.GetGroundType() - (int)inB.GetGroundType();
        }
        /// <summary>
        /// Backを足す
        /// </summary>
        /// <param name="inXML"></param>
        public void AddObject(GroundInMapXML inXML)
        {
            GroundBase back = CreateBack(inXML);
            this.AddObject(back);
            // Sorting after every add keeps the invariant without relying on insertion order;
            // List.Sort is not stable, so pieces of the same type may change relative order.
            this.m_Items.Sort(Comparison);
        }

        /// <summary>
        /// Backを作る
        /// </summary>
        /// <param name="inBack"></param>
        /// <returns></returns>
        private GroundBase CreateBack(GroundInMapXML inBack)
        {
            switch (inBack.GetBackgroundType())
            {
                case GroundType.FIRE_MOUNTAIN:
                    // Only the fire mountain also receives the weather event manager.
                    return new FireMountain(Device(), m_Creator , m_Wether , inBack);
                case GroundType.NORMAL_GROUND:
                    return new NormalBackground(Device(), m_Creator , inBack );
                case GroundType.ICE_GROUND:
                    return new IceGround(Device(), m_Creator , inBack);
                case GroundType.WARP_GROUND:
                    return new WarpGround(Device(), m_Creator , inBack );
                default:
                    // Any ground type not handled above throws, stopping the load of that map
                    // entry.
                    throw new Exception();
            }
        }
    }
}
