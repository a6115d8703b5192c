using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 正在使用的
    /// </summary>
    [Serializable]
    public abstract class Setting
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Setting()
        {

        }
    }
}
