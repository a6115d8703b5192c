namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// 补开发票的餐厅订单信息(微餐厅扫码开票)
    /// </summary>
    public class SupplementRestaurantOrder
    {
        /// <summary>
        /// 开票金额
        /// </summary>
        public decimal a { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string b { get; set; }

        /// <summary>
        /// 有效天数
        /// </summary>
        public int d { get; set; }

        /// <summary>
        /// 结账单号
        /// </summary>
        public string o { get; set; }

        /// <summary>
        /// 增值税率
        /// </summary>
        public decimal r { get; set; }

        /// <summary>
        /// 签约号(商户号)
        /// </summary>
        public string s { get; set; }

        /// <summary>
        /// 结账日期 yyMMdd
        /// </summary>
        public string t { get; set; }
    }
}
