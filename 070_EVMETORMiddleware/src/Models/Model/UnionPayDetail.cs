using System;

namespace EVMETOR.Middleware.Models.Model
{
    public class UnionPayDetail
    {
        /// <summary>
        /// RowIndex and Selected are grid display state rather than card-terminal data.
        /// </summary>
        public string RowIndex { get; set; }
        public bool Selected { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNo { get; set; }
        /// <summary>
        /// 刷卡时间
        /// </summary>
        public DateTime? Operdate { get; set; }
        /// <summary>
        /// 发卡行
        /// </summary>
        public string SendCardBank { get; set; }
        /// <summary>
        /// 商户编号
        /// </summary>
        public string BusinessNo { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 手续费金额
        /// </summary>
        public decimal ServiceCharge { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal AmountReceived { get; set; }
        /// <summary>
        /// Unlike PlatformPaymentMaster, BusinessDate here is a DateTime, so the two must be
        /// converted when matched.
        /// </summary>
        public DateTime BusinessDate { get; set; }
        public string BranchNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
