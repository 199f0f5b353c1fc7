/*
 * Each time the task runs, it tests every bullet's transformed bounding sphere against every
 * soldier's. Each soldier a bullet touches loses 10 power, and every bullet that touched at least
 * one soldier is disposed. Disposal waits until a second loop after the scan, and the base Action
 * is called at the end.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Bullet;
using Callabex.Game.Map.Soldier;

namespace Callabex.Game.Map.Task
{
    public class BulletSoldierHitTask : GameTaskObject
    {
        BulletManager m_Bullet;
        SoldierManager m_Soldier;

        public BulletSoldierHitTask( GameDevice inDevice, BulletManager inBullet, SoldierManager inSoldier )
            : base( inDevice, (int)GamePriority.BULLET_SOLDIER_HIT )
        {
            m_Bullet = inBullet;
            m_Soldier = inSoldier;
        }

        private List<SoldierObject> FindHitSoldier( BoundingSphere inSphere0 )
        {
            List<SoldierObject> hits = new List<SoldierObject>();
            BoundingSphere soldierSphere;
            // Every overlapping soldier is collected, not only the first, so one bullet can damage
            // several soldiers in the same pass.
            foreach( SoldierObject soldier in m_Soldier.Gets() )
            {
                soldierSphere = soldier.GetTransformedSphere();
                if( inSphere0.Intersects( soldierSphere ) == true )
                {
                    hits.Add( soldier );
                }
            }
            return hits;
        }

        public override void Action( TimeSpan inTime, GameDevice inObject )
        {
            // Bullets to remove are gathered here and disposed only after the scan, so no bullet
            // is disposed while the bullet collection is being enumerated.
            List<BulletObject> removes = new List<BulletObject>();
            BoundingSphere sphere;
            List<SoldierObject> hits;
            foreach( BulletObject bullet in m_Bullet.Gets() )
            {
                sphere = bullet.GetTransformedSphere();
                hits = FindHitSoldier( sphere );
                if( hits.Count != 0 )
                {
                    removes.Add( bullet );
                    foreach( SoldierObject soldier in hits )
                    {
                        // A soldier touched by two bullets in one pass loses 20.
                        soldier.AddPower( -10 );
                    }
                }
            }

            foreach( BulletObject bullet in removes )
            {
                bullet.Dispose();
            }
            base.Action( inTime, inObject );
        }
    }
}
