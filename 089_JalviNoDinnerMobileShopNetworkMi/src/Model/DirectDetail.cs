using System;
using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 单据明细档
    /// </summary>
    [Serializable]
    public class DirectDetail
    {
        /// <summary>
        /// Constructor leaves every field at its default, so UnitRate stays null until set.
        /// </summary>
        public DirectDetail()
        {
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 物料代码
        /// </summary>
        public string MaterialNo { get; set; }

        /// <summary>
        /// Specification text for the material on this line.
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 主单位
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// 单据数量
        /// </summary>
        public decimal NumStock { get; set; }

        /// <summary>
        /// 辅单位数量
        /// </summary>
        public decimal BranchNumStock { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 商品信息表-单位换算率
        /// </summary>
        public decimal? UnitRate { get; set; }

    }
}
