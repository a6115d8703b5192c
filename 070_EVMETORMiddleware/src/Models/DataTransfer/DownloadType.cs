/*
 * Full and Base are aliases of All, value 0, so all three compare equal; Increment is 1.
 */
namespace EVMETOR.Middleware.Models.DataTransfer
{
    using System;

    [Serializable]
    public enum DownloadType
    {
        All,
        Increment,
        /// <summary>
        /// 全量下载(同All)
        /// </summary>
        Full = All,
        /// <summary>
        /// 基础数据(同All)
        /// </summary>
        Base = All
    }
}
