using System.IO;
using Microsoft.Xna.Framework;
using Ralbetro.Designe.DB;

namespace Ralbetro.Xna.Asset
{
    /// <summary>
    /// 2Dスプライトのデータ。IDと名前で引ける。
    /// </summary>
    public class SpriteObjectXML : AplRecordBase
    {
        public int SpriteID;
        public string Name;
        public string TexturePath;
        public Vector2 Pos;
        public Vector2 Size;

        public override int GetID()
        {
            return SpriteID;
        }

        public string GetName()
        {
            return Name;
        }

        public override void Check(SukDBBase inDB)
        {
            if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(TexturePath))
            {
                throw new InvalidDataException("名前とテクスチャが要るよ SpriteID=" + SpriteID);
            }
        }
    }
}
