namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 物料可采购价格
    /// </summary>
    [Serializable]
    public class MaterialPurchasePrice : BaseEntity
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 默认
        /// </summary>
        public virtual string IsDefault { get; set; }
        /// <summary>
        /// 操作者
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// Nullable, unlike Price, so a missing tax rate reads as null rather than zero.
        /// </summary>
        public virtual decimal? taxRate { get; set; }
    }


}
