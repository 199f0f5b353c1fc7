/*
 * Abstract game database that exposes each data table as a list, plus the config and lookups by
 * ID. Records receive it in Check so they can cross-reference other tables.
 */
using System.Collections.Generic;
using Ralbetro.Xna.Asset;
using Callabex.Lib.Asset.Config;
using Callabex.Lib.Asset.Map;
using Callabex.Lib.Asset.Soldier;
using Callabex.Lib.Asset.Scene;
using Callabex.Lib.Asset.Build;
using GameLib.Asset.Item;

namespace Ralbetro.Designe.DB
{
    /// <summary>
    /// ゲームデータベースの基底。各データのCheckはこれを通して他のデータを引く。
    /// </summary>
    public abstract class SukDBBase
    {
        public abstract List<SpriteObjectXML> GetSprites();
        public abstract List<MapObjectXML> GetMaps();
        public abstract WrapConfigXML GetConfig();
        public abstract List<SoldierObjectXML> GetSoldiers();
        public abstract List<ItemObjectXML> GetItems();
        public abstract List<SceneObjectXML> GetScenes();
        public abstract List<BuildObjectXML> GetBuilds();
        /// <summary>
        /// What a lookup does with an ID that has no record is left to the implementing class.
        /// </summary>
        public abstract SpriteObjectXML FindSprite(int inID);
        public abstract SceneObjectXML FindScene(int inID);
        public abstract MapObjectXML FindMap(int inID);
        public abstract BuildObjectXML FindBuild(int inID);
        public abstract ItemObjectXML FindItem(int inID);
        public abstract SoldierObjectXML FindSoldier(int inID);
    }
}
