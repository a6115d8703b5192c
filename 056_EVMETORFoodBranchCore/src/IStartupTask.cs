/*
 * Extends ITask with an integer Order alongside its Description and Execute.
 */
namespace EVMETOR.Food.Branch.Core
{
    /// <summary>
    /// 启动任务
    /// </summary>
    public interface IStartupTask : ITask
    {
        int Order { get; }

    }
}
