using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 供应商应付款对帐主档
    /// </summary>
    [Serializable]
    public class ProviderBalanceMaster : BaseEntity
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 对帐单号
        /// </summary>
        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 结帐日期
        /// </summary>
        public virtual DateTime Balance { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string PaymodeNo { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual decimal PayAmount { get; set; }

        /// <summary>
        /// 结算员
        /// </summary>
        public virtual string BalanceMan { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 审核人员
        /// </summary>
        public virtual string Auditing { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? Audit { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// UpFlag is a single-character flag. Its values are not defined in these files.
        /// </summary>
        public virtual string UpFlag { get; set; }
    }
}
