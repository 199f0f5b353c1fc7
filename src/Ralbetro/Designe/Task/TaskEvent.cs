namespace Ralbetro.Designe.Task
{
    /// <summary>
    /// タスクから通知されるイベント
    /// </summary>
    public class TaskEvent
    {
    }
}
