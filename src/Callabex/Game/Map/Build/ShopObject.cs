/*
 * Building placed on the map that reports itself as a shop. The base class handles everything
 * else, and it receives the device, position, ground hitter and XML description.
 */
using System.IO.IsolatedStorage;
using SM = Ralbetro.Xna.Graphics.Model3Ds.StaticModel;
using Callabex.Lib.Asset.Build;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Build;
using Ralbetro.Xna.Graphics.Model3Ds;


namespace Callabex.Game.Map.Build
{
    public class ShopObject : BuildObjectBase
    {
        public ShopObject(GameDevice inInit, Vector3 inTrans,GroundHitter inCreator, BuildObjectXML inShop)
            : base(inInit,inTrans,  inCreator,inShop)
        {
        }
        public override BuildType GetBuildType() { return BuildType.SHOP; }
    }
}
