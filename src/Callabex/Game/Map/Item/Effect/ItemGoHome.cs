/*
 * GoHome item: using it moves the user back to its start position and then calls Reset on the
 * device's camera.
 */
namespace Callabex.Game.Map.Item.Effect
{
	using Microsoft.Xna.Framework;
	using Ralbetro;
	using GameLib.Asset.Item;
	using Callabex.Game.Map.Soldier;
	using Callabex.Lib.Asset.Item;
	using Ralbetro.Xna.Graphics;
	using Callabex.Lib.Maths;
	public class ItemGoHome : ItemObjectBase
	{
		private IKRadianMatrix m_SphereMatrix;
		public ItemGoHome(GameDevice inDevice, ItemObjectXML inXML) : base(inDevice, inXML)
		{
			this.m_SphereMatrix = new IKRadianMatrix();
		}
		public override void ItemUseAction(SoldierObject inUser, ItemUseDevice inDevice)
		{
			Vector3 pos = inUser.GetStartTrans();
			inUser.SetTrans(pos);
			// Reset comes after SetTrans so the camera is computed from the new position.
			inDevice.Camera().Reset();
		}
		public override ItemType GetItemType()
		{
			return ItemType.GoHome;
		}
	}
}
