namespace Callabex.Lib.Asset.Soldier
{
    /// <summary>
    /// AITypeの表示名
    /// </summary>
    public static class AITypeExtension
    {
        public static string GetName(this AIType inType)
        {
            switch (inType)
            {
                case AIType.Strong:
                    return "敵を向かい打て!";
                case AIType.Weak:
                    return "敵から逃げろ";
                case AIType.Ignore:
                    return "命令あるまで動くな";
                default:
                    return "全員";
            }
        }
    }
}
