namespace SCM.MiddleWare.Models.NPop
{
    public class BasicMonitorBusinessDataModel
    {
        /// <summary>
        /// 客流数量
        /// </summary>
        public decimal CusSheetNum { get; set; }
        /// <summary>
        /// 零售额
        /// </summary>
        public double RetailAmt { get; set; }
        /// <summary>
        /// 折让额
        /// </summary>
        public double DiffAmt { get; set; }
        /// <summary>
        /// 折让率
        /// </summary>
        public decimal DiffRate { get; set; }
        /// <summary>
        /// 实收额
        /// </summary>
        public double ReceiveAmt { get; set; }
        /// <summary>
        /// 付货额
        /// </summary>
        public double PayAmt { get; set; }
        /// <summary>
        /// 经营额
        /// </summary>
        public double BusinessAmt { get; set; }
        /// <summary>
        /// 会员消费额
        /// </summary>
        public double VipAmt { get; set; }
    }
}
