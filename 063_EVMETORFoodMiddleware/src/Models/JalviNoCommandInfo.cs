using System;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 命令
    /// </summary>
    public class JalviNoCommandInfo
    {
        /// <summary>
        /// 命令id
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 命令内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 命令类型
        /// </summary>
        public JalviNoCommandType Type { get; set; }
        /// <summary>
        /// CreateTime is non-nullable; an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CreateTime { get; set; }


    }
}
