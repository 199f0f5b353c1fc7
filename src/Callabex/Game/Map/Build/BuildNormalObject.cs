/*
 * Concrete building that passes every constructor argument unchanged to BuildObjectBase. It adds
 * only its reported kind, BuildType.ORIJIN.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Asset.Build;
using Callabex.Game.Map.Planet;

namespace Callabex.Game.Map.Build
{
    /// <summary>
    /// 通常の建物
    /// </summary>
    public class BuildNormalObject : BuildObjectBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit">GraphicInit.cs</param>
        /// <param name="inShop">建物のデータ</param>
        public BuildNormalObject(GameDevice inInit, Vector3 inTras, GroundHitter inCreator, BuildObjectXML inShop)
            : base(inInit, inTras, inCreator, inShop)
        {
        }

        public override BuildType GetBuildType()
        {
            // Code that branches on GetBuildType treats every instance of this class as ORIJIN.
            return BuildType.ORIJIN;
        }
    }
}
