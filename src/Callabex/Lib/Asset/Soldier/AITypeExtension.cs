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
                    return "強気";
                case AIType.Weak:
                    return "臆病";
                case AIType.Ignore:
                    return "待機";
                default:
                    return "全員";
            }
        }
    }
}
