/*
 * A ground piece that moves the player to another map. The target map ID is read once from the
 * entry's sub-XML at construction. When OnOver is called with the player's soldier, it raises a
 * GameEventMapChange carrying that ID through the device's game listener. It reports WARP_GROUND
 * for GroundManager's sort order and returns false from IsTreeAdd.
 */
using Microsoft.Xna.Framework;
using Callabex.Game;
using Callabex.Game.Map;
using Callabex.Lib.Maths;
using Callabex.Lib.Asset.Map;
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Ground.Fire;
using Callabex.Lib;
using Callabex.Game.Listener;

namespace Callabex.Game.Map.Ground
{
    /// <summary>
    /// ワープ地帯
    /// </summary>
    public class WarpGround : Ground.GroundBase
    {
        /// <summary>
        /// マップID
        /// </summary>
        private int m_WarpMapID;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit"></param>
        /// <param name="inCreator"></param>
        /// <param name="inBack"></param>
        public WarpGround(GameDevice inInit, GravityCreator inCreator, GroundInMapXML inBack)
            : base(inInit, inCreator, inBack)
        {
            // The cast requires the entry's sub-XML to be a GroundWarpXML; any other type throws
            // InvalidCastException while the ground is being built.
            GroundWarpXML xml =  (GroundWarpXML)inBack.m_SubXML;
            this.m_WarpMapID = xml.WarpMapID;
        }

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void  Action(TimeSpan inTime , GameDevice inLap )
        {
 	        base.Action(inTime, inLap);
        }

        /// <summary>
        /// ワープマップID取得
        /// </summary>
        /// <returns></returns>
        public int GetWarpMapID()
        {
            return this.m_WarpMapID;
        }

        /// <summary>
        /// オーバーした
        /// </summary>
        /// <param name="inMaterial"></param>
        public override void OnOver(IMaterialBase inMaterial)
        {
            if (inMaterial is SoldierObject)
            {
                SoldierObject soldier = (SoldierObject)inMaterial;
                // Only the player triggers the warp; other soldiers and other materials over this
                // ground are ignored.
                if (soldier.GetIsPlayer())
                {
                    // The event is raised on every OnOver call with the player, with no guard
                    // against repeats within this class.
                    Device().GameListener(new GameEventMapChange(m_WarpMapID));
                }
            }
        }

        public override Lib.Asset.Map.GroundType GetGroundType()
        {
            return GroundType.WARP_GROUND;
        }

        public override bool IsTreeAdd()
        {
            return false;
        }
    }
}
