namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 移动支付方式条码录入框返回值
    /// </summary>
    public class MobilePayReturnResult
    {
        /// <summary>
        /// 窗口返回结果
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult { get; set; }

        /// <summary>
        /// 户方支付方式订单号（自助机流水）
        /// </summary>
        public string OutTenantRealBillNo { get; set; }

        /// <summary>
        /// 支付方式（0-现金，1-微信支付，2-支付宝）
        /// </summary>
        public string OutPayWay { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string OutTradeTime { get; set; }
    }
}
