/*
 * Holds the data for one item type, loaded from XML and keyed by ItemID. Check accepts only a
 * fixed set of item types, then looks up the sprite the record refers to.
 */
using System.IO;
using Ralbetro.Designe.DB;
using Callabex.Lib.Asset.Item;

namespace GameLib.Asset.Item
{
    /// <summary>
    /// アイテムの種類ごとのデータ
    /// </summary>
    public class ItemObjectXML : AplRecordBase
    {
        public int ItemID;
        public ItemType ItemType;
        public int m_SpriteID;
        /// <summary>
        /// 使っても減らない
        /// </summary>
        public bool IsInfinity;

        public override int GetID()
        {
            return ItemID;
        }

        /// <summary>
        /// ItemManagerが作れる種類であること、絵がDBにあること
        /// </summary>
        public override void Check(SukDBBase inDB)
        {
            // Any type outside these eight cases fails at once with InvalidDataException naming
            // the type and ID, before the sprite lookup runs.
            switch (ItemType)
            {
                case ItemType.Compas:
                case ItemType.Fly:
                case ItemType.RainAdd:
                case ItemType.Stone:
                case ItemType.SuperJump:
                case ItemType.Thunder:
                case ItemType.Tornado:
                case ItemType.TreeAdd:
                    break;
                default:
                    throw new InvalidDataException("作れないアイテムだよ " + ItemType + " ItemID=" + ItemID);
            }
            inDB.FindSprite(m_SpriteID);
        }
    }
}
