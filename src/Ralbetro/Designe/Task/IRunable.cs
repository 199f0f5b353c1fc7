using System;

namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// タスクに処理を任せるためのインターフェース
    /// </summary>
    public interface IRunable<D>
    {
        /// <summary>
        /// 処理を行う
        /// </summary>
        void Run(TimeSpan inTime, D inDevice);
    }
}
