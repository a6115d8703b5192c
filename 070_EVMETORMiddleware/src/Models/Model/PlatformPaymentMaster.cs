namespace EVMETOR.Middleware.Models.Model
{
    /// <summary>
    /// One reconciliation summary row per branch, setting platform figures beside system figures.
    /// The difference fields are stored values, not computed here.
    /// </summary>
    public class PlatformPaymentMaster
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 平台流水数量（笔）
        /// </summary>
        public decimal PlatformTradingNumber { get; set; }
        /// <summary>
        /// 平台流水金额（元）
        /// </summary>
        public decimal PlatformTradingAmount { get; set; }
        /// <summary>
        /// 差异数量
        /// </summary>
        public decimal DifferenceTradingNumber { get; set; }
        /// <summary>
        /// 差异金额
        /// </summary>
        public decimal DifferenceTradingAmount { get; set; }
        /// <summary>
        /// 平台服务费
        /// </summary>
        public decimal PlatformServiceCharge { get; set; }
        /// <summary>
        /// 系统交易数量
        /// </summary>
        public decimal SystemTradingNumber { get; set; }
        /// <summary>
        /// 系统交易金额
        /// </summary>
        public decimal SystemTradingAmount { get; set; }
        
        /// <summary>
        /// BusinessDate is kept as a string, so any date format is whatever the caller writes into
        /// it; nothing here parses or checks it.
        /// </summary>
        public string BusinessDate { get; set; }
        public string BusinessType { get; set; }
    }
}
