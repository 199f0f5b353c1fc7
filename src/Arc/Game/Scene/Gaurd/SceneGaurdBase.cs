/*
 * Base for scene guards that run on a SceneDevice. Each subclass must report its own
 * SceneGaurdType through GetSceneGaurdType.
 */
using Callabex.Game.Map.Scene;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Scene.Garud;
using Ralbetro.Xna.Framework.Scene;
using Ralbetro.Xna.Graphics.Batch;
  
namespace Arc.Game.Scene.Gaurd
{
    /// <summary>
    /// シーンのガードの共通のベースクラスです。
    /// </summary>
    public abstract class SceneGaurdBase :
        PlaySceneGaurdBase<SceneDevice>
    {
        public SceneGaurdBase(SceneGaurdXML inScene)
            : base()
        {
        }

        public abstract SceneGaurdType GetSceneGaurdType();
    }
}
