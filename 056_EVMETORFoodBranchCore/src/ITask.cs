/*
 * Contract for a unit of work with a description and parameterless Execute.
 */
namespace EVMETOR.Food.Branch.Core
{
    public interface ITask
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        string Description { get; }

        void Execute();
    }
}
