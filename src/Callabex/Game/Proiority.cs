/*
 * Republishes three GamePriority values as int constants for task priorities, usable wherever a
 * plain int is taken.
 */
namespace Callabex.Game
{
    /// <summary>
    /// タスクの優先度
    /// </summary>
    public static class Proiority
    {
        public const int Camera = (int)GamePriority.CAMERA_MOVE;
        public const int ShopSoldierHitTask = (int)GamePriority.SHOP_SOLDIER_HIT;
        public const int UFOCreateTask = (int)GamePriority.CONTENGENCY_PLAN;
    }
}
