/*
 * While the left mouse button is held, casts a picking ray from the cursor each frame. If the ray
 * hits ground, it sets the player's purpose position to the hit point adjusted by CalcAddEpsilon.
 * Whether flying objects count is taken from the player's GetIsFly. A miss, or a frame with the
 * button up, leaves the old purpose in place.
 */
using Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Maths.Picking;
using Microsoft.Xna.Framework;
using System;

namespace Callabex.Game.Map.Task
{
    public class PurposeDefineTask : GameTaskObject
    {
        private PickingRayCreator m_PickingRay;
        private GroundHitter m_Hitter;
        private SoldierManager m_SoldirManager;

        private const float DRIVER_ACC = 0.001f;

        public PurposeDefineTask(GroundHitter inHitter, SoldierManager inSoldier)
            : base(inSoldier.Device(), (int)GamePriority.PUERPOSE_DEFINE)
        {
            m_Hitter = inHitter;
            m_PickingRay = new PickingRayCreator();
            m_SoldirManager = inSoldier;
        }

        private void Action(SoldierObject inSoldier)
        {
        }

        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            if (!inLap.Mouse().IsLeftDown())
            {

                return;
            }

            SoldierObject player = m_SoldirManager.GetPlayer();
            var hitObject = m_Hitter.LineRayHit(m_PickingRay.Create(inLap.Graphics(), inLap.Mouse()), player.GetIsFly(), true);

            if (hitObject != null)
            {
                Vector3 pos = hitObject.GetHitTrans();
                // The purpose set here is the target that a soldier move task walks toward.
                player.SetPurposeTrans(m_Hitter.CalcAddEpsilon(pos));
            }
        }
    }
}
