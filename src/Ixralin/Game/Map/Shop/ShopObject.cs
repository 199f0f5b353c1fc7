/*
 * A shop placed on the ground. It reads its position, Y rotation and item list from a shop entry,
 * draws one fixed shop model each frame, and gives callers its items as cost and item ID pairs.
 * The base class calls UpdateWorld to push its matrix into the model. Fire, tornado and water do
 * nothing to a shop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixralin.Lib.Asset.Map;
using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.Objects;
using Ixralin.Lib.Shadow.Objects.Water;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Game.Map.Shop
{
    public class ShopObject:IKRadianOnGround
    {
		private const String MODEL = "Model/Object/Shop";
		private static Vector3 SCALE = new Vector3(1.0f, 1.0f, 1.0f);
		private DrawShadowStatic m_ShadowModel;
		private IKRadianMatrix m_SphereMatrix;
		private List<ShopItem> m_Items;

        public ShopObject(GameDevice inInit, GroundHitter inCreator,ShopInMapXML inShop)
            : base(inInit, (int)GamePriority.SHOP_OBJECT, inShop.GetTrans(), inCreator)
        {
            m_SphereMatrix = new IKRadianMatrix();
			m_SphereMatrix.SetScale(SCALE);
			m_SphereMatrix.SetTrans(inShop.Position);
			m_SphereMatrix.SetYRotation(inShop.yRotation);
			m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), MODEL);
			this.m_Items = new List<ShopItem>();
			// Items keep the order of the shop entry, with one ShopItem for each entry.
			foreach (ItemInShopXML item in inShop.Items)
			{
				m_Items.Add(new ShopItem(item.Cost, item.ItemID));
			}
        }

		protected override void UpdateWorld()
		{
			m_ShadowModel.SetWorldMatrix(CreateMatrix());
		}

		public ReadOnlyCollection<ShopItem> GetItems()
		{
			// Callers get a read-only view, so they cannot add or remove the shop's items.
			return m_Items.AsReadOnly();
		}

		public override void Action(TimeSpan inTime, GameDevice inLap)
		{
			inLap.Batch().Add(m_ShadowModel);
		}

		public override Vector3 GetTrans()
		{
			return m_SphereMatrix.GetTrans();
		}

		public override void SetTrans(Vector3 inTrans)
		{
			// Only the stored matrix moves here; the model's world matrix changes when UpdateWorld
			// runs.
			m_SphereMatrix.SetTrans(inTrans);
		}

        public override void OnWater()
        {
        }

        public override void OnTornade()
        {
        }

        public override void OnFire()
        {
        }

		public override BoundingSphere GetTransformedSphere()
		{
			return m_ShadowModel.GetTransformedSphere();
		}
    }
}
