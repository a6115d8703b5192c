/*
 * Contract for a named job started by a parameterless Start.
 */
namespace EVMETOR.Food.Branch.Core
{
    public interface IJob
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        string Name { get; }

        void Start();
    }
}
