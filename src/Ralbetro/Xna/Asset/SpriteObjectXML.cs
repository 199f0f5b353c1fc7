/*
 * A sprite record read as data and identified by its ID and name. Check rejects records that lack
 * a name or a texture path. Create builds a DrawSprite from the texture and applies the stored
 * position and size.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Ralbetro.Designe.DB;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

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

        /// <summary>
        /// テクスチャを読んで、位置と大きさを付けたスプライトを作る
        /// </summary>
        public DrawSprite Create(GraphicsManager inGraphics)
        {
            DrawSprite sprite = new DrawSprite(inGraphics, TexturePath);
            sprite.SetPos(Pos);
            sprite.SetSize(Size);
            return sprite;
        }

        public override void Check(SukDBBase inDB)
        {
            if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(TexturePath))
            {
                // The message carries SpriteID so the bad record can be found in the data.
                throw new InvalidDataException("名前とテクスチャが要るよ SpriteID=" + SpriteID);
            }
        }
    }
}
