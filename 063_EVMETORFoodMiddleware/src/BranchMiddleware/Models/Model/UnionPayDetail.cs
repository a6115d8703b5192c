using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    /// <summary>
    /// 银联消费明细
    /// </summary>
    public class UnionPayDetail
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string RowIndex { get; set; }

        /// <summary>
        /// 勾选
        /// </summary>
        public bool Selected
        {
            get;
            set;
        }

        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? Operdate { get; set; }

        /// <summary>
        /// 发卡行
        /// </summary>
        public string SendCardBank { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string BusinessNo { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 手续费
        /// </summary>
        public decimal ServiceCharge { get; set; }

        /// <summary>
        /// 到账金额
        /// </summary>
        public decimal AmountReceived { get; set; }
        
        public DateTime BusinessDate { get; set; }

        public string BranchNo { get; set; }

        public string Remark { get; set; }
    }
}
