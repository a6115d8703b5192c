namespace EVMETOR.Core
{
    /// <summary>
    /// 任务:名称与执行
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        string Description { get; }

        void Execute();
    }

    /// <summary>
    /// 启动任务,按Order从小到大执行
    /// </summary>
    public interface IStartupTask : ITask
    {
        int Order { get; }
    }

    /// <summary>
    /// 后台工作,由Start开始
    /// </summary>
    public interface IJob
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        string Name { get; }

        void Start();
    }
}
