/*
 * Item effect that switches the player between flying and walking. Taking off always succeeds.
 * Landing is allowed only when a ground hit test at the player's position finds ground.
 */
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Soldier;
using GameLib.Asset.Item;

namespace Ixralin.Game.Map.Item.Effect
{
    public class ItemFly:ItemObjectBase
    {
        GroundHitter m_Hitter;
        private SoldierManager m_Army;
        public ItemFly(ItemObjectXML inXML,SoldierManager inArmy , GroundHitter inHitter) :
            base(inXML)
        {
            m_Hitter = inHitter;
            m_Army = inArmy;
        }



        private bool CanOnGround()
        {
            SoldierBase soldier = m_Army.GetPlayer();
            // The flag is cleared first so the hit test runs as a non-flying soldier;
            // ItemUseAction sets the final value afterwards.
            soldier.SetIsFly(false);
            MyPickingResult result = m_Hitter.GroundHit(soldier.IsFly(), true, soldier.GetTrans());
            // A null picking result means no ground was found under the player.
            if (result == null)
            {
                return false;
            }
            return true;

        }

        public override Ixralin.Lib.Asset.Item.ItemEffectType GetItemType()
        {
            return Ixralin.Lib.Asset.Item.ItemEffectType.FLY;
        }

        public override void ItemUseAction()
        {
            bool isFly = m_Army.GetPlayer().IsFly();
            bool nextFly;
            // A flying player with no ground below stays in the air.
            if (isFly)
            {
                if (CanOnGround())
                {
                    nextFly = false;
                }
                else
                {
                    nextFly = true;
                }
            }
            else
            {
                nextFly = true;
            }

            m_Army.GetPlayer().SetIsFly(nextFly);
        }
    }
}
