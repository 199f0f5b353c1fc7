/*
 * Holds one building type's record, keyed by BuildID. Check rejects any building type other than
 * Normal or Shop, then looks up SpriteID in the DB.
 */
using System.IO;
using Ralbetro.Designe.DB;

namespace Callabex.Lib.Asset.Build
{
    /// <summary>
    /// 建物の種類ごとのデータ
    /// </summary>
    public class BuildObjectXML : AplRecordBase
    {
        public int BuildID;
        public BuildType BuildType;
        public string ModelPath;
        public bool IsFly;
        public int SpriteID;

        public override int GetID()
        {
            return BuildID;
        }

        /// <summary>
        /// BuildManagerが作れる種類であること、絵がDBにあること
        /// </summary>
        public override void Check(SukDBBase inDB)
        {
            // SHOP shares Shop's value, so it passes as well, while ORIJIN throws.
            if (BuildType != BuildType.Normal && BuildType != BuildType.Shop)
            {
                throw new InvalidDataException("作れない建物だよ " + BuildType + " BuildID=" + BuildID);
            }
            inDB.FindSprite(SpriteID);
        }
    }
}
