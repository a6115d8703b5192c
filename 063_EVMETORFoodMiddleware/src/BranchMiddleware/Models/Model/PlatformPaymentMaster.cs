namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    public class PlatformPaymentMaster
    {
        public string BranchNo { get; set; }

        /// <summary>
        /// 平台交易总笔数
        /// </summary>
        public decimal PlatformTradingNumber { get; set; }

        /// <summary>
        /// 平台交易总金额
        /// </summary>
        public decimal PlatformTradingAmount { get; set; }

        /// <summary>
        /// 差异交易笔数
        /// </summary>
        public decimal DifferenceTradingNumber { get; set; }

        /// <summary>
        /// 差异交易金额
        /// </summary>
        public decimal DifferenceTradingAmount { get; set; }

        /// <summary>
        /// 收取的手续费
        /// </summary>
        public decimal PlatformServiceCharge { get; set; }

        /// <summary>
        /// 系统交易总笔数
        /// </summary>
        public decimal SystemTradingNumber { get; set; }

        /// <summary>
        /// 系统交易总金额
        /// </summary>
        public decimal SystemTradingAmount { get; set; }

        public string BusinessDate { get; set; }
        /// <summary>
        /// 对账业务类型
        /// </summary>
        public string BusinessType { get; set; }
    }
}
