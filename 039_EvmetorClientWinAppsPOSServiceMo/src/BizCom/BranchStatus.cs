namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// Normal is 1 and Stop is 0, so a zero default reads as stopped.
    /// </summary>
    public enum BranchStatus : byte
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 已经停用
        /// </summary>
        Stop = 0,
    }
}
