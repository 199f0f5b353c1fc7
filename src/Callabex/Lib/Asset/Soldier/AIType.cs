/*
 * Soldier AI kinds: Ignore 0, Strong 1, Weak 2 and ALL 3; each alias shares its member's value.
 */
namespace Callabex.Lib.Asset.Soldier
{
    /// <summary>
    /// 兵士の性格。戦闘中の StrongStrong / WeakWeak も同じ性格なので同じ値(元のAIに戻せる)。
    /// </summary>
    public enum AIType
    {
        Ignore,
        IGNORE = Ignore,
        Strong,
        STRONG = Strong,
        StrongStrong = Strong,
        Weak,
        WEAK = Weak,
        WeakWeak = Weak,
        ALL,
    }
}
