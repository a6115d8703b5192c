namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    /// <summary>
    /// Every figure is nullable, so a missing value stays null instead of 0. Totals must treat null
    /// explicitly.
    /// </summary>
    public class KeZhiSalesStatistics
    {
        /// <summary>
        /// 原消费金额
        /// </summary>
        public decimal? fOriMoney { get; set; }
        /// <summary>
        /// 实消费金额
        /// </summary>
        public decimal? fMoney { get; set; }
        /// <summary>
        /// 客至支付金额
        /// </summary>
        public decimal? fKzMoney { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        public int? fOrderCount { get; set; }
        /// <summary>
        /// 翻台率
        /// </summary>
        public decimal? fTableRate { get; set; }
        /// <summary>
        /// 上座率
        /// </summary>
        public decimal? fAttendance { get; set; }
        /// <summary>
        /// 人均价
        /// </summary>
        public decimal? fPerPrice { get; set; }
        /// <summary>
        /// 客单价
        /// </summary>
        public decimal? fAvePrice { get; set; }
        /// <summary>
        /// 今日开台数
        /// </summary>
        public int? fToDayTableCount { get; set; }
        /// <summary>
        /// 当前开台数
        /// </summary>
        public int? fNowTableCount { get; set; }
        /// <summary>
        /// 今日总消费金额
        /// </summary>
        public decimal? fToDayConsumeAmount { get; set; }

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string fCreateTime { get; set; }


        /// <summary>
        /// 1-日统计 2-时统计 3-月统计 4-年统计
        /// </summary>
        public string fDateType { get; set; }

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string fStartTime { get; set; }
        /// <summary>
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string fEndTime { get; set; }

    }
    
}
