/*
 * Holds one soldier type's record, keyed by SoldierID: name, model, scale, flags, starting AI,
 * mini sprite, fired scene and starting items. Check rejects any starting AI other than Ignore,
 * Strong or Weak. It then looks up the sprite, the scene and each starting item in the DB.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Ralbetro.Designe.DB;

namespace Callabex.Lib.Asset.Soldier
{
    /// <summary>
    /// 兵士の種類ごとのデータ
    /// </summary>
    public class SoldierObjectXML : AplRecordBase
    {
        public int SoldierID;
        public string Name;
        public string ModelPath;
        public Vector3 Scale;
        public bool IsFly;
        public bool IsUnit;
        public AIType AIType;
        public int BaseMiniSpriteID;
        public int OnFiredSceneID;
        public List<SoldierHaveItem> HaveItems = new List<SoldierHaveItem>();

        public override int GetID()
        {
            return SoldierID;
        }

        /// <summary>
        /// 最初のAIが作れる種類であること、絵・アイテム・シーンがDBにあること
        /// </summary>
        public override void Check(SukDBBase inDB)
        {
            // Aliases such as StrongStrong or WEAK share these values and pass; any other value,
            // such as ALL, throws.
            if (AIType != AIType.Ignore && AIType != AIType.Strong && AIType != AIType.Weak)
            {
                throw new InvalidDataException("最初のAIにできないよ " + AIType + " SoldierID=" + SoldierID);
            }
            inDB.FindSprite(BaseMiniSpriteID);
            inDB.FindScene(OnFiredSceneID);
            foreach (SoldierHaveItem item in HaveItems)
            {
                inDB.FindItem(item.ItemID);
            }
        }
    }
}
