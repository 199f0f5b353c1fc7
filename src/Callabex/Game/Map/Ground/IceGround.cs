/*
 * A ground variant with no extra behavior of its own: it reports ICE, allows no trees, and its
 * Action just draws through the base.
 */
using System;
using Callabex.Lib.Asset.Map;
using Callabex.Game;

namespace Callabex.Game.Map.Ground
{
    public class IceGround : GroundBase
    {
        public IceGround(GameDevice inInit, GravityCreator inCreator, GroundInMapXML inBack)
            : base(inInit, inCreator, inBack)
        {
        }
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            base.Action(inTime, inLap);
        }
        public override GroundType GetGroundType()
        {
            return GroundType.ICE;
        }

        public override bool IsTreeAdd()
        {
            return false;
        }
    }
}
