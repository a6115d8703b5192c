namespace EVMETOR.Mobile.Common.ServiceModel
{
    /// <summary>
    /// Cash settlement for a table; the amounts are carried as sent and not computed here.
    /// </summary>
    public class CashCheckModel : TableManageTable
    {
        /// <summary>
        /// 优惠方式
        /// </summary>
        public string DiscountsType { get; set; }
        /// <summary>
        /// 收币金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal Change { get; set; }
    }
}
