/*
 * Once per one-second interval, lets each Strong soldier eat one Weak soldier whose transformed
 * bounding sphere overlaps its own. The eaten soldier is disposed and the eater gains its maximum
 * power. Soldiers are first grouped by ground through FinderOnGround. For each Strong soldier the
 * grounds are scanned in GroundManager order, stopping at the first ground that has a touching
 * Weak soldier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callabex.Game.Map.Ground;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Callabex.Lib.Asset.Soldier;

namespace Callabex.Game.Map.Task
{
    public class SoldierEatSoldierTask : GameTaskObject
    {
        static TimeSpan INTERVAL = new TimeSpan( 0, 0, 1 );
        SoldierManager m_SoldierManager;
        GroundManager m_GroundManager;
        GroundHitter m_Hitter;

        public SoldierEatSoldierTask( GameDevice inInit, GroundHitter inHiter, GroundManager inGroundMr, SoldierManager inSoldier )
            : base( inInit, (int)GamePriority.SOLDIER_LIFE_DOWN )
        {
            m_SoldierManager = inSoldier;
            m_GroundManager = inGroundMr;
            m_Hitter = inHiter;
            this.SetTimeInterval( INTERVAL );
        }

        /// <summary>
        /// Returns the first overlap in list order, so which soldier is eaten depends on the order
        /// the finder produced; returns null when none touch.
        /// </summary>
        private SoldierObject FindPlantObject( List<SoldierObject> inAnimals, SoldierObject inMartian )
        {
            foreach( SoldierObject thisPlant in inAnimals )
            {
                BoundingSphere plantSphere = thisPlant.GetTransformedSphere();
                BoundingSphere martianSphere = inMartian.GetTransformedSphere();
                if( plantSphere.Intersects( martianSphere ) == true )
                {
                    return thisPlant;
                }
            }
            return null;
        }

        private void ActionOne(
                    SoldierObject inMartian,
                    Dictionary<Ground.GroundBase, List<SoldierObject>> inAnimals ) 
        {
            // 食べるのは強い兵士（火星人側）だけ、食べられるのは弱い兵士（動物）だけ
            if( inMartian.GetAIType() != AIType.Strong )
            {
                return;
            }
            foreach( GroundBase ground in m_GroundManager.Gets() )
            {
                // The dictionary indexer throws KeyNotFoundException if the finder returned no
                // entry for a ground.
                SoldierObject find = FindPlantObject( inAnimals[ ground ].FindAll( IsAnimal ), inMartian );
                if( find != null )
                {
                    // 触れている動物を一匹食べて満タンになる
                    find.Dispose();
                    // The power added is the full maximum, whatever the current power is.
                    inMartian.AddPower( inMartian.GetMaxPower() );
                    return;
                }
            }
        }

        private static bool IsAnimal( SoldierObject inSoldier )
        {
            return inSoldier.GetAIType() == AIType.Weak;
        }

        public override void Action( TimeSpan inTime, GameDevice inLap )
        {
            // The grouping is built once per run and shared by every soldier in the loop below.
            FinderOnGround<SoldierObject> finder = new FinderOnGround<SoldierObject>( m_Hitter, m_SoldierManager, m_GroundManager );
            Dictionary<GroundBase, List<SoldierObject>> groundCandiates = finder.Find( inTime );
            // The loop runs over the array from ToArray rather than over the manager itself,
            // because ActionOne disposes soldiers while it runs.
            foreach( SoldierObject martian in m_SoldierManager.ToArray() )
            {
                ActionOne(
                    martian,
                    groundCandiates );
                
            }
        }
    }
}
