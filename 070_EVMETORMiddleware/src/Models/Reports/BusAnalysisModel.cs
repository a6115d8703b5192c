using System.Data;

namespace EVMETOR.Middleware.Models.Reports
{
    /// <summary>
    /// Totals for one business-analysis report. The money fields are summed amounts and the int
    /// fields are counts. Nothing here checks that the parts add up to SaleMoney.
    /// </summary>
    public class BusAnalysisModel
    {
        /// <summary>
        /// 外带笔数（个数）
        /// </summary>
        public int TogoCount { get; set; }

        /// <summary>
        /// 外带金额
        /// </summary>
        public decimal TogoMoney { get; set; }

        /// <summary>
        /// 付款笔数
        /// </summary>
        public int PayCount { get; set; }

        /// <summary>
        /// 卡总笔数
        /// </summary>
        public int CardCount { get; set; }

        #region 收入分析

        /// <summary>
        /// 销售总额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 开发票（入账）金额
        /// </summary>
        public decimal InvoiceMoney { get; set; }

        /// <summary>
        /// 开发票（实际付款）金额
        /// </summary>
        public decimal InvoiceReal { get; set; }

        /// <summary>
        /// 赠送（入账）金额
        /// </summary>
        public decimal GiftMoney { get; set; }

        /// <summary>
        /// 赠送（实际付款）金额
        /// </summary>
        public decimal GiftReal { get; set; }

        /// <summary>
        /// 内部事务处理-查看充值（入账）金额
        /// </summary>
        public decimal DepositMoney { get; set; }

        /// <summary>
        /// 内部事务处理-查看充值（实际付款）金额
        /// </summary>
        public decimal DepositReal { get; set; }

        /// <summary>
        /// 费用付款（通付）金额
        /// </summary>
        public decimal ExpensMoney { get; set; }

        /// <summary>
        /// 其他付款（免付）金额
        /// </summary>
        public decimal OtherMoney { get; set; }

        /// <summary>
        /// 已收入账（含实收和虚收）金额
        /// </summary>
        public decimal IncomeMoney { get; set; }

        /// <summary>
        /// 未收入账金额
        /// </summary>
        public decimal UnIncomeMoney { get; set; }

        /// <summary>
        /// 内部事务处理-卡售充值金额
        /// </summary>
        public decimal BuyTiketMoney { get; set; }

        #endregion

        /// <summary>
        /// 成本额
        /// </summary>
        public decimal CostMoney { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DisountMoney { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public decimal PresentMoney { get; set; }

        /// <summary>
        /// 折让额
        /// </summary>
        public decimal AllowanceMoney { get; set; }

        /// <summary>
        /// 积分抵现消费额
        /// </summary>
        public decimal PointsMoney { get; set; }

        /// <summary>
        /// 占用桌数
        /// </summary>
        public int Tables { get; set; }

        /// <summary>
        /// 消费人数
        /// </summary>
        public int Persons { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public DataTable PayModelInfo { get; set; }

        /// <summary>
        /// A raw DataTable, like PayModelInfo, so its columns come from the query that fills it and
        /// not from this model.
        /// </summary>
        public DataTable DepositMoneyData { get; set; }
    }
}
