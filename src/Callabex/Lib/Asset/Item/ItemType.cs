/*
 * Item kinds. Each alias takes its member's value and the next name continues from there, so Fly
 * is 1, TreeAdd 7 and Entagle 14.
 */
namespace Callabex.Lib.Asset.Item
{
    /// <summary>
    /// アイテムの種類。同じ語の綴り違いは同じ値。
    /// </summary>
    public enum ItemType
    {
        Compas,
        COMPAS = Compas,
        Fly,
        RainAdd,
        Stone,
        STONE = Stone,
        SuperJump,
        Thunder,
        Tornado,
        TORNADE = Tornado,
        Tornade = Tornado,
        TreeAdd,
        GoHome,
        USABLE,
        BULLET,
        EFFECT,
        HUMAN,
        BUILD,
        Entagle,
    }
}
