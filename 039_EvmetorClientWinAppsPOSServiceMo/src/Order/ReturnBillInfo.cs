namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// 退货
    /// </summary>
    public class ReturnBillInfo
    {
         /// <summary>
        /// 交易号
        /// </summary>
        public string OperCode { get; set; }
        /// <summary>
        /// 退款原因
        /// </summary>
        public string Reason { get; set; }
        /// <summary>
        /// 退款钱数
        /// </summary>
        public decimal Amt { get; set; }
        /// <summary>
        /// 退款日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        ///退款数量
        /// </summary>
        public decimal Qty { get; set; }     
    }
}
