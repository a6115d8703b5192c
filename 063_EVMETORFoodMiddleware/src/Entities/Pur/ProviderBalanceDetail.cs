using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 供应商应付款对帐明细档
    /// </summary>
    [Serializable]
    public class ProviderBalanceDetail : BaseEntity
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
        /// 行号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 入库单号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 本次付款
        /// </summary>
        public virtual decimal? PayAmount { get; set; }

        /// <summary>
        /// LessAmt is an optional amount on each reconciliation line, stored in Num_lessamt. It
        /// pairs with PayAmount on the same line.
        /// </summary>
        public virtual decimal? LessAmt { get; set; }
    }
}
