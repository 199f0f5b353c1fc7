/*
 * Implements the return-home item: using it moves the player back to its starting translation and
 * then resets the camera.
 */
using Ixralin.Game.Map.Camera;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib;
using Ixralin.Lib.Asset.Item;
using Ixralin.Lib.Maths;
using GameLib.Asset.Item;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Item.Effect
{
    public class ItemGoHome : ItemObjectBase
    {
        private SoldierManager m_Soldier;
        private IKRadianMatrix m_SphereMatrix;
        private GroundHitter m_Creator;
        private CameraManager m_Camera;
        
        public ItemGoHome(ItemObjectXML inXML, GroundHitter inCreator, SoldierManager inSoldier, CameraManager inCamera)
            : base(inXML)
        {
            m_Camera = inCamera;
            m_Creator = inCreator;
            m_Soldier = inSoldier;
            m_SphereMatrix = new IKRadianMatrix();
        }

        public override void ItemUseAction()
        {
            // The start translation is read from the player itself. The camera reset runs after
            // the move, with the player already at that position.
            var trans = m_Soldier.GetPlayer().GetStartTrans();
            m_Soldier.GetPlayer().SetTrans(trans);
            m_Camera.Reset();
        }

        /// <summary>
        /// This type is also the key ItemManager stores the item under.
        /// </summary>
        public override ItemEffectType GetItemType()
        {
            return ItemEffectType.RETURN;
        }
    }
}
