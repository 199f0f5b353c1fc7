/*
 * A tornado-driven AI that reports the martian character; all of its movement comes from
 * AITornadeBase, and MartianObject.OnTornade installs it.
 */
using Ixralin.Game.Army.AI.Base;
using Ixralin.Game.Map.Soldier;

namespace Ixralin.Game.Army.AI.Ignore
{
    /// <summary>
    /// Ignore系 AI
    /// </summary>
    public class AIStrongTornade : AITornadeBase
    {
        #region セットアップ

        public AIStrongTornade(SoldierBase inArmy)
            : base(inArmy)
        {
        }

        public override SoldierCharacter GetCharacter()
        {
            return SoldierCharacter.MARTIAN;
        }

        #endregion
    }
}
