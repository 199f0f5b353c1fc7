/*
 * Weak tornado AI: it is built on AITornadeBase with the soldier it controls, and it only changes
 * the reported character, to SoldierCharacter.ANIMAL.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds.Ui;
using Ralbetro.Maths;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier.SoldierStates;
using Ixralin.Game.Map.WeatherEvents;
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Army.AI.Ignore
{
    /// <summary>
    /// 弱小AI
    /// </summary>
    public class AIWeakTornade : AITornadeBase
    {
        public AIWeakTornade(SoldierBase inArmy)
            : base(inArmy)
        {
        }

        /// <summary>
        /// キャラクターの性質を返す
        /// </summary>
        public override SoldierCharacter GetCharacter()
        {
            // Classes this AI with the animal side rather than MARTIAN or PLAYER.
            return SoldierCharacter.ANIMAL;
        }
    }
}
