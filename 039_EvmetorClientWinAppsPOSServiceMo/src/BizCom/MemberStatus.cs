namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 会员状态
    /// </summary>
    public enum MemberStatus : byte
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 挂失
        /// </summary>
        Loss = 1,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause = 2
    }
}
