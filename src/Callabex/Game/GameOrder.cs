/*
 * Orders map objects with int values: MODEL 0, PLANET 1 and CLOUD 2.
 */
namespace Callabex.Game
{
    /// <summary>
    /// マップ上の物体の順番
    /// </summary>
    public enum GameOrder : int
    {
        MODEL,
        PLANET,
        CLOUD,
    }
}
