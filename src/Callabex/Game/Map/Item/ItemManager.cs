/*
 * Keeps the player's stock of items, one object per item ID, each carrying a count. AddObject,
 * AddHumanItem and AddBuildtem all look up an existing object through a Finder predicate. They
 * create and register a new object only when the ID is not yet held, then add 1 to its count, so
 * repeated pickups of the same ID stack on one object. Generic items are built from their DB
 * record by Create according to its ItemType, while animal and build items are built directly from
 * the ID.
 */
using System;

using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Item.Effect;
using Callabex.Lib.Asset.Item;
using Ralbetro.Designe;

namespace Callabex.Game.Map.Item {
	/// <summary>
	/// アイテムマネージャー
	/// </summary>
	public class ItemManager : ManagerBase<ItemObjectBase> {
    /// <summary>
    /// Observer list created once in the constructor and handed out by GetTornadeGetItem, so every
    /// caller gets the same instance.
    /// </summary>
    private Observers<ItemObjectBase> m_TornadeActions;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inInit">デバイス</param>
		public ItemManager(GameDevice inInit) : base(inInit, 1) {
      m_TornadeActions = new Observers<ItemObjectBase>();
    }

    /// <summary>
    /// ItemChecker
    /// </summary>
    /// <returns></returns>
    public Observers<ItemObjectBase> GetTornadeGetItem() {
      return m_TornadeActions;
    }

		/// <summary>
		/// Linear scan of the held items that returns the first one whose type matches, or null
		/// when none does; IsCompas treats null as no compass held.
		/// </summary>
		private ItemObjectBase FindItem(ItemType inType) {
			foreach (ItemObjectBase i in m_Items) {
				if (i.GetItemType() == inType) {
					return i;
				}
			}
			return null;
		}

		/// <summary>
		/// 磁石ですか
		/// </summary>
		/// <returns></returns>
		public bool IsCompas() {
			return (FindItem(ItemType.Compas) != null);
		}

		/// <summary>
		/// 出現
		/// </summary>
		/// <param name="inID">アイテムIDです</param>
		public ItemObjectBase AddObject(int inID) {
			Finder f = new Finder (inID);

			// Finder.Find is passed as the predicate, so the match is by item ID, not by type.
			ItemObjectBase i = this.Find (f.Find);
			if (i == null) {
				// The DB record for the ID decides the concrete class through Create, which throws
				// for a type it has no case for.
				i = Create (DB().FindItem(inID));
				base.AddObject (i);
			}
			// Runs for new and existing objects alike, so a second pickup of the same ID adds 1 to
			// the object already held instead of creating another.
			i.AddItem (1);
			return i;
		}

    /// <summary>
    /// AddHumanItem
    /// </summary>
    /// <param name="inID"></param>
    /// <returns></returns>
    public ItemAnimal AddHumanItem(int inID) {
      Finder f = new Finder(inID);

      // The cast assumes that any item already stored under this ID is an ItemAnimal; any other
      // type there makes it throw InvalidCastException.
      ItemAnimal i = (ItemAnimal)this.Find(f.Find);
      if (i == null) {
        i = new ItemAnimal(Device(), inID);
        base.AddObject(i);
      }
      i.AddItem(1);
      return i;
    }

    /// <summary>
    /// ビルドの何かを作る
    /// </summary>
    /// <param name="inID"></param>
    /// <returns></returns>
    public ItemBuild AddBuildtem(int inID) {
      Finder f = new Finder(inID);

      // Same lookup-or-create pattern as AddHumanItem, except that the object stored under the ID
      // must be an ItemBuild.
      ItemBuild i = (ItemBuild)this.Find(f.Find);
      if (i == null) {
        i = new ItemBuild(Device(), inID);
        base.AddObject(i);
      }
      i.AddItem(1);
      return i;
    }

    /// <summary>
    /// Maps the record's ItemType to a concrete item class, with SuperJump building an ItemGoHome.
    /// Any type without a case here throws a plain Exception.
    /// </summary>
    private ItemObjectBase Create(GameLib.Asset.Item.ItemObjectXML inXML) {
      switch (inXML.ItemType) {
        case ItemType.Compas:
          return new ItemCompas(Device(), inXML);
        case ItemType.Fly:
          return new ItemFly(Device(), inXML);
        case ItemType.RainAdd:
          return new ItemRainAdd(Device(), inXML);
        case ItemType.Stone:
          return new ItemStone(Device(), inXML);
        case ItemType.SuperJump:
          return new ItemGoHome(Device(), inXML);
        case ItemType.Thunder:
          return new ItemThunder(Device(), inXML);
        case ItemType.Tornado:
          return new ItemTornade(Device(), inXML);
        case ItemType.TreeAdd:
          return new ItemTreeAdd(Device(), inXML);
        default :
          throw new Exception();
      }
    }



    /// <summary>
    /// inItemIDのItemObjectBaseを検索する時に使うよ
    /// </summary>
		public class Finder {
			/// <summary>
			/// ItemID
			/// </summary>
			private int m_ItemID;

			/// <summary>
			/// ctor
			/// </summary>
			/// <param name="inItemID">ItemID</param>
			public Finder(int inItemID) {
				m_ItemID = inItemID;
			}

			/// <summary>
			/// IDが一致するか調べます
			/// </summary>
			/// <param name="inItem">ObjectBase</param>
			/// <returns>一致すればtrue</returns>
			public bool Find(ItemObjectBase inItem) {

				// Compares against the ID captured at construction, e.g. new Finder(10).Find is
				// true only for items whose GetItemID() returns 10.
				return m_ItemID == inItem.GetItemID();
			}
		}
	}
}
