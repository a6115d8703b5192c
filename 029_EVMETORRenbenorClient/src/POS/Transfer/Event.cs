namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    /// <summary>
    /// 下载类型
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 全部
        /// </summary>
        All = 1,
        /// <summary>
        /// 增量
        /// </summary>
        Inc = 2
    }

    /// <summary>
    /// 上传对象
    /// </summary>
    public enum UploadTableType
    {
        /// <summary>
        /// Members are lowercase and start at 0, so an unset field of this type reads as saleflow;
        /// no NONE value exists.
        /// </summary>
        saleflow = 0,
        payflow = 1,
        acclist = 2
    }
}
