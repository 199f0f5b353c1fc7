/*
 * Adds an integer ID to the XML data base so managers can key records by it.
 */
namespace Ralbetro.Designe.DB
{
    /// <summary>
    /// IDで引かれるDBデータの基底
    /// </summary>
    public abstract class AplRecordBase : AplDataBase
    {
        public abstract int GetID();
    }
}
