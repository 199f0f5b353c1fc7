
/*
 * Names the states a tree can be in, numbered from zero in declared order.
 */
namespace Callabex.Game.Map.Tree.TreeStates
{
    public enum TreeState
    {
        NORMAL,
        DIING,
        FIRED,
        TORNADE,
    }
}
