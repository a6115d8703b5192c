using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 作业执行信息
    /// </summary>
    public class JobExecInfo
    {
        /// <summary>
        /// 传入的参数
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// 类型名称（含有命名空间）
        /// </summary>
        public string TypeName { get; set; }
    }
}
