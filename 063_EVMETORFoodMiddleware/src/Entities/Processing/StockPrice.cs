namespace EVMETOR.Food.Middleware.Entities.Processing
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 期初调价
    /// </summary>
    [Serializable]
    public class StockPrice : BaseEntity
    {
        /// <summary>
        /// 流水号ID
        /// </summary>
        public virtual int FlowId
        {
            // The database generates this identity value on insert. Any value set before insert is
            // not the stored one.
            get;
            set;
        }

        /// <summary>
        /// 物料号
        /// </summary>
        public virtual string MaterialNo
        {
            get;
            set;
        }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec
        {
            get;
            set;
        }

        /// <summary>
        /// 原单价
        /// </summary>
        public virtual decimal? Pricepre
        {
            // Holds the price before the adjustment, while Price holds the new one. Either may be
            // null.
            get;
            set;
        }

        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal? Price
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 供应商号
        /// </summary>
        public virtual string ProviderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 是否成本价
        /// </summary>
        public virtual string IsStockPrice
        {
            // A one-character flag stored as a string.
            get;
            set;
        }

        /// <summary>
        /// 出厂价增加百分比：价格类型为出厂价情况下才有效
        /// </summary>
        public virtual decimal? PriceAddPercent
        {
            // A percentage. The summary limits its meaning to the factory-price case.
            get;
            set;
        }
    }
}
