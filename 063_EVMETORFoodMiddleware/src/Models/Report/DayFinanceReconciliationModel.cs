namespace EVMETOR.Food.Middleware.Models.Report
{
    /// <summary>
    /// One reconciliation row; FaceAmt and RealAmt are kept separately, so differences between them
    /// can be shown.
    /// </summary>
    public class DayFinanceReconciliationModel
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 账面金额
        /// </summary>
        public decimal FaceAmt { get; set; }

        /// <summary>
        /// 打印金额
        /// </summary>
        public decimal RealAmt { get; set; }

        /// <summary>
        /// 代销方款项备注
        /// </summary>
        public string RowSpanInfo { get; set; }
    }
}
