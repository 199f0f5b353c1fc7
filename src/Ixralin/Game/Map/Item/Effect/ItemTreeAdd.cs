/*
 * Item effect that, when used, asks the tree manager to add a tree at the player's current
 * position and reports the TREE_ADD effect type.
 */
using GameLib.Asset.Item;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Soldier;
using Ixralin.Main;
using Ixralin.Lib.Asset.Item;
using Ixralin.Game.Map.Tree;
namespace Ixralin.Game.Map.Item.Effect
{
	public class ItemTreeAdd : ItemObjectBase
	{
		private SoldierManager m_Soldier;
		private IKRadianMatrix m_SphereMatrix;
		private GroundHitter m_Creator;
		private TreeManager m_PlantManager;
		public ItemTreeAdd( ItemObjectXML inXML, GroundHitter inCreator, SoldierManager inSoldier, TreeManager inPlant ) : base( inXML )
		{
			m_PlantManager = inPlant;
			m_Creator = inCreator;
			m_Soldier = inSoldier;
			m_SphereMatrix = new IKRadianMatrix();
		}
		public override void ItemUseAction()
		{
			// The position is read at use time, so the tree goes wherever the player stands when
			// the item is used.
			Vector3 pos = m_Soldier.GetPlayer().GetTrans();
			m_PlantManager.AddTree( pos );
		}
		public override ItemEffectType GetItemType()
		{
			return ItemEffectType.TREE_ADD;
		}
	}
}
