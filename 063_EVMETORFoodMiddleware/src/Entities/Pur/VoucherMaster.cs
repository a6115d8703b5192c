using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// Header of a stock voucher, keyed by VoucherNo. Its lines are VoucherDetail rows with the
    /// same VoucherNo, and StockNo ties it back to a StockMaster request. State carries [Readonly],
    /// although its mapped column is required. SheetAmt is a nullable decimal even though its
    /// comment calls it a number.
    /// </summary>
    [Serializable]
    public class VoucherMaster : BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 入库部门
        /// </summary>
        public virtual string StorageNo { get; set; }
        /// <summary>
        /// 入库部门2
        /// </summary>
        public virtual string StorageNo2 { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 门店业务员
        /// </summary>
        public virtual string Principal { get; set; }
        /// <summary>
        /// 申请单编号
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 制单标志
        /// </summary>
        [Readonly]
        public virtual string State { get; set; }
        /// <summary>
        /// 对账标志
        /// </summary>
        public virtual string Audit { get; set; }
        /// <summary>
        /// 对账日期 
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        /// <summary>
        /// 单据类别
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 付款单号
        /// </summary>
        public virtual string BalanceNo { get; set; }
        /// <summary>
        /// LessAmt
        /// </summary>
        public virtual decimal? LessAmt { get; set; }
        /// <summary>
        /// 操作人编码
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 拣货标志 
        /// </summary>		
        public virtual string FetchFlag { get; set; }
        /// <summary>
        /// 上报标志
        /// </summary>
        public virtual string UpFlag { get; set; }
        /// <summary>
        /// 付款标志
        /// </summary>		
        public virtual string PayFlag { get; set; }
        /// <summary>
        /// 会计月份 
        /// </summary>		
        public virtual DateTime? Month { get; set; }
        /// <summary>
        /// 外送店号
        /// </summary>		
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 外送单号 
        /// </summary>		
        public virtual decimal? SheetAmt { get; set; }
        /// <summary>
        /// 入库员
        /// </summary>		
        public virtual string Stocker { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>		
        public virtual int? PrintNum { get; set; }
    }
}
