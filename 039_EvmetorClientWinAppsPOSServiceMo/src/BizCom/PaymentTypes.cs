namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PaymentTypes
    {
        /// <summary>
        /// 常规支付
        /// </summary>
        General = 0,
        /// <summary>
        /// 自定义
        /// </summary>
        SelfDef = 1,
        /// <summary>
        /// 已拆分
        /// </summary>
        Deleted = 2,
        /// <summary>
        /// 不参与盘点
        /// </summary>
        NoVision = 3,
        /// <summary>
        /// 协议
        /// </summary>
        Authorize = 4
    }
}
