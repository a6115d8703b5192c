namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 供应商预算表
    /// </summary>
    [Serializable]
    public class ProviderBudget : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual string FlowId { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 供应商号
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 当前金额
        /// </summary>
        public virtual decimal NowAmount { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 关联单号
        /// </summary>
        public virtual string RelateNo { get; set; }
        /// <summary>
        /// 类型：R-充值 P-采购
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 充值类型：现金、集团入账、支票
        /// </summary>
        public virtual string RechargeType { get; set; }

        /// <summary>
        /// Stored in vch_memo1, up to 200 characters.
        /// </summary>
        public virtual string Memo1 { get; set; }

    }
}
