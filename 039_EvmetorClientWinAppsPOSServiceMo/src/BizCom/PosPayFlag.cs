namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// POS支付标识
    /// </summary>
    public enum PosPayFlag : byte
    {
        /// <summary>
        /// 支付
        /// </summary>
        Pay = 0,
        /// <summary>
        /// 抹零
        /// </summary>
        Round = 1,
        /// <summary>
        /// 找零
        /// </summary>
        Change = 2
    }
}
