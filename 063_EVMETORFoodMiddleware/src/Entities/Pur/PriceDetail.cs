using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 调价表明细帐
    /// </summary>
    [Serializable]
    public class PriceDetail : BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string Sheetno { get; set; }

        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 调整前价格
        /// </summary>
        public virtual decimal? Oldprice { get; set; }

        /// <summary>
        /// 调整后价格
        /// </summary>
        public virtual decimal? Newprice { get; set; }

        /// <summary>
        /// 最高价
        /// </summary>
        public virtual decimal MaxPrice { get; set; }

        /// <summary>
        /// 最低价
        /// </summary>
        public virtual decimal MinPrice { get; set; }

        /// <summary>
        /// 调整前供应商
        /// </summary>
        public virtual string Oldproviderno { get; set; }

        /// <summary>
        /// 调整后供应商
        /// </summary>
        public virtual string Newproviderno { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public virtual decimal? TaxRate { get; set; }
    }
}
