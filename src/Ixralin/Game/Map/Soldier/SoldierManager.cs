/*
 * Creates soldiers by character type and keeps the list of those not yet disposed. Each new
 * soldier is registered both as a child task and in that list. It becomes the player when its ID
 * matches the configured player ID. A dispose hook removes it from the list, which keeps Gets and
 * ToArray limited to soldiers that have not been disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixralin.Game.Asset;
using Ixralin.Game.Map.Animal;
using Ixralin.Game.Map.Paratrude;
using Ixralin.Game.Time;
using Ixralin.Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Designe.Actions;
using Ralbetro.Xna.Graphics.RenderModel;

namespace Ixralin.Game.Map.Soldier
{
    public class SoldierManager : ManagerBase<SoldierBase>
    {
        private const string PLAYER_NAME = "Model/Character/Swine";
        private const string ENEMY_NAME = "Model/Character/Deer";

        private GroundHitter m_Hitter;
        private SoldierBase m_Player;
        private SukList<SoldierBase> m_Soldiers;

        public SoldierManager(GameDevice inInit, GroundHitter inHitter)
            : base(inInit, 1)
        {
            m_Hitter = inHitter;
            m_Soldiers = new SukList<SoldierBase>();
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            base.Action(inTime, inObject);
        }

        public SoldierBase GetPlayer()
        {
            return m_Player;
        }

        /// <summary>
        /// Any character type other than animal, martian or player throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private SoldierBase Create(SoldierCharacter inType, Vector3 inTrans, int inSoldierID)
        {
            switch (inType)
            {
                case SoldierCharacter.ANIMAL:
                    return new AnimalObject(Init(), m_Hitter, inSoldierID, inTrans);
                case SoldierCharacter.MARTIAN:
                    return new MartianObject(Init(), m_Hitter, inSoldierID, inTrans);
                case SoldierCharacter.PLAYER:
                    return new PlayerObject(Init(), m_Hitter, inSoldierID, inTrans);
                default:
                    throw new ArgumentOutOfRangeException("inType");
            }
        }

        public SoldierBase AddSoldier(SoldierCharacter inType, Vector3 inAbsolutePos, int inID)
        {
            var soldier = Create(inType, inAbsolutePos, inID);
            AddChildTask(soldier);
            m_Soldiers.Add(soldier);
            // If no added soldier has the configured ID, GetPlayer returns null. If several do,
            // the last one added becomes the player.
            if (DB().GetConfig().PlaySoldierID == inID)
            {
                m_Player = soldier;
            }

            // The hook only takes the soldier out of this list and leaves its child task
            // registration alone.
            soldier.AddDisposeEvent(OnSoldierDispose);
            return soldier;
        }

        private void OnSoldierDispose(MaterialBase inSoldier)
        {
            m_Soldiers.Remove(inSoldier as SoldierBase);
        }

        public override ReadOnlyCollection<SoldierBase> Gets()
        {
            return m_Soldiers.Gets();
        }

        public ReadOnlyCollection<SoldierBase> GetXORArmys(SoldierBase inSoldier)
        {
            throw new Exception();
        }

        public SoldierBase[] ToArray()
        {
            return m_Soldiers.ToArray();
        }
    }
}
