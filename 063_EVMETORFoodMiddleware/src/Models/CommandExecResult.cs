using System;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 命令执行结果
    /// </summary>
    public class CommandExecResult
    {
        /// <summary>
        /// 命令id
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// 结果内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 执行状态
        /// </summary>
        public CommandExecState State { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime FinishTime { get; set; }
    }
}
