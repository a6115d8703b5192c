using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 代金券收缴记录
    /// </summary>
    [Serializable]
    public class CollectTicketModel
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 拨库单号
        /// </summary>
        public virtual string SnumNo { get; set; }

        /// <summary>
        /// 实发代金券号
        /// </summary>
        public virtual string GenTicketNo { get; set; }

        /// <summary>
        /// 售出销售单号
        /// </summary>
        public virtual string BillNo { get; set; }

        /// <summary>
        /// 收银单号
        /// </summary>
        public virtual string PayNo { get; set; }

        /// <summary>
        /// 实发的代金券面值
        /// </summary>
        public virtual int Faceamt { get; set; }

        /// <summary>
        /// 售出日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 已支付金币
        /// </summary>
        public virtual decimal Payamt { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual int Count { get; set; }

        /// <summary>
        /// 代金券号
        /// </summary>
        public virtual string TicketNo { get; set; }

        /// <summary>
        /// 售出门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 发行的代金券包含
        /// </summary>
        public virtual GenTicketModel GenTicket { get; set; }
    }
}
