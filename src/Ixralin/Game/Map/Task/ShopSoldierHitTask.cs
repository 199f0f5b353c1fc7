/*
 * Task that checks whether the player's bounding sphere overlaps any shop's sphere; it takes its
 * device from the soldier manager. Each run looks for an overlapping shop and clears the
 * remembered last shop when there is none.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Collision;
using Ralbetro.Xna.Graphics;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Map.Shop;

namespace Ixralin.Game.Map.Task
{
    public class ShopSoldierHitTask : GameTaskObject
    {
        private ShopManager m_ShopManager;
        private SoldierManager m_SoldierManager;
        private ShopObject m_LastShop;
        public ShopSoldierHitTask(
            SoldierManager inSoldir,ShopManager inShop) :
            base(
                inSoldir.Init() , 
                (int)GamePriority.SHOP_SOLDIER_HIT)
        {
            m_ShopManager = inShop;
            m_SoldierManager = inSoldir;
            m_LastShop = null;
        }

        private ShopObject FindHitShop()
        {
            SoldierBase player = m_SoldierManager.GetPlayer();
            // Returns the first overlapping shop in the manager's order, so when several shops
            // overlap, the later ones are not reported.
            foreach (ShopObject shop in m_ShopManager.Gets())
            {
                BoundingSphere shopSphere = shop.GetTransformedSphere();
                BoundingSphere playerSphere = player.GetTransformedSphere();
                if (shopSphere.Intersects(playerSphere))
                {
                    return shop;
                }
            }
            return null;
        }

        public override void Action(TimeSpan inTime,GameDevice inLap)
        {
            ShopObject shop = FindHitShop();
            // When a shop does overlap, m_LastShop is left as it was.
            if(shop==null){
                m_LastShop = null;
            }
        }


    }
}
