using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 入库单明细档
    /// </summary>
    [Serializable]
    public class StockDetail : BaseEntity
    {
        /// <summary>
        /// 入库单号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? Stock { get; set; }

        /// <summary>
        /// 数量（库存单位）
        /// </summary>
        public virtual decimal? NumStock { get; set; }

        /// <summary>
        /// 单位码
        /// </summary>
        public virtual string Unitno { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// 实入金额
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public virtual decimal? Num { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public virtual int? RowIndex { get; set; }
    }
}
