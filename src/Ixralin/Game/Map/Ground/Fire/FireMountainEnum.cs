namespace Ixralin.Game.Map.Ground.Fire
{
    /// <summary>
    /// 火山の状態
    /// </summary>
    public enum FireMountainEnum
    {
        /// <summary>
        /// The volcano is resting.
        /// </summary>
        REST,        // 休憩
        SMOKE_ONLY,  // 煙のみ
        FIRE,        // 炎上中
    }
}
