/*
 * Plays scenes by id: CreateObject looks up the scene data in the device database and wraps it,
 * Play logs the id before handing over to the base player, and form-finish notifications are
 * passed to the current action of the top scene.
 */
using Arc.Game.Scene.Action;
using Arc.Game.Scene.Gaurd;
using Callabex.Game.Map.Forms.Common.Scene;
using Callabex.Lib.Asset.Scene;
using Ralbetro.Xna.Framework.Scene;

namespace Callabex.Game.Map.Scene
{
    public class ScenePlayer : ScenePlayerBase<SceneDevice,SceneObject, SceneActionBase, SceneGaurdBase>
    {
        private SceneDevice m_Device;
        public ScenePlayer(SceneDevice inDevice)
            :base(inDevice)
        {
            m_Device = inDevice;
            // Registering in the constructor means finish events are forwarded from the moment the
            // player exists.
            inDevice.SceneGroup().GetEventFinishObservers().Add(OnEventFinish);
        }
        public override SceneObject CreateObject(int inSceneID)
        {
            SceneObjectXML scene = m_Device.DB().FindScene(inSceneID);
            return new SceneObject(scene);
        }
        private void OnEventFinish(SceneFormObject inScene)
        {
            // Expects a scene with a current action to be on top whenever a form finishes.
            PeekScene().PeekAction().OnSceneFormFinish(inScene);
        }

        public override void Play(int inSceneID)
        {
            m_Device.Logger().Info("シーン追加。シーンID = "+inSceneID);
            base.Play(inSceneID);
        }
    }
}
