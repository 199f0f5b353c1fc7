namespace Ixralin.Game.Map.Soldier
{
    public enum SoldierCharacter
    {
        /// <summary>
        /// Characters that a soldier AI can have.
        /// </summary>
        ANIMAL,   // 動物
        MARTIAN,  // 火星人側
        PLAYER,   // プレイヤー
    }
}
