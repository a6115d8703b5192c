namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 供应商备货单主表
    /// </summary>
    [Serializable]
    public class ProviderStockMaster : BaseEntity
    {
        /// <summary>
        /// 备货单号
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 申请科室
        /// </summary>
        public virtual string DeptNo { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string Applicant { get; set; }
        /// <summary>
        /// 要求收货时间
        /// </summary>
        public virtual DateTime? Require { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 审核员
        /// </summary>
        public virtual string Audit { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        /// <summary>
        /// 是否处理
        /// </summary>
        public virtual string Deal { get; set; }
        /// <summary>
        /// 采购类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 对应培训回执单
        /// </summary>
        public virtual string ApplyNo { get; set; }
        /// <summary>
        /// 院区
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 配送单号
        /// </summary>
        public virtual string VoucherNo { get; set; }
    }
}
