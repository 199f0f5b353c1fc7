/*
 * Republishes three GamePriority values as int constants for code that takes priorities as plain
 * integers.
 */
namespace Callabex.Game
{
    /// <summary>
    /// ゲームの部品の優先度
    /// </summary>
    public static class GameDeviceList
    {
        public const int Time = (int)GamePriority.TIME_MANAGER;
        public const int Soldier = (int)GamePriority.PLAYER_UPDATE;
        public const int EatTree = (int)GamePriority.ARMY_AI;
    }
}
