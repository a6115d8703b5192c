using System;
using System.ServiceModel;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.DataTransfer
{
    /// <summary>
    /// 定义下载类型
    /// </summary>
    [Serializable]
    public enum DownloadType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,

        /// <summary>
        /// 仅增量
        /// </summary>
        Increment = 1,
    }
}
