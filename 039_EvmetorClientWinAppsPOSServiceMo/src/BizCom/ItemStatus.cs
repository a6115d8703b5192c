namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 品项状态
    /// </summary>
    public enum ItemStatus : byte
    {
        /// <summary>
        /// 停用
        /// </summary>
        Stop = 0,
        /// <summary>
        /// 启用
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 已删除
        /// </summary>
        Deleted = 2
    }
}
