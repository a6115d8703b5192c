using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Processing
{
    /// <summary>
    /// 加工传票明细
    /// </summary>
    [Serializable]
    public class ProcessSheetDetail : BaseEntity
    {
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 原材料代码
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual decimal? StockQty { get; set; }

        /// <summary>
        /// 库存价格
        /// </summary>
        public virtual decimal? StockPrice { get; set; }

        /// <summary>
        /// 加工入仓数量
        /// </summary>
        public virtual decimal IncomingQty { get; set; }

        /// <summary>
        /// 加工入仓成本价
        /// </summary>
        public virtual decimal IncomingPrice { get; set; }

        /// <summary>
        /// 成本金额
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 厨仓代码
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 门店代码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 加工前库存耗用数量
        /// </summary>
        public virtual decimal? StoreNum { get; set; }
    }
}
